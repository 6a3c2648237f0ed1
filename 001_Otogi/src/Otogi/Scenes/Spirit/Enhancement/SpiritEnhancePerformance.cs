using System.Collections.Generic;
using UnityEngine;
using UniRx;
using System.Linq;
using UnityEngine.UI;
using Otogi;
using Albevio;
using Otogi.Masters;
using Otogi.UI.ItemIcons;
using Otogi.Models;
using Otogi.UI.AssetBundles;
using DG.Tweening;
using SpiritEnhanceMaterialCell = Otogi.MaterialSelectCell;

namespace Otogi.Scenes.Spirit.Enhancement
{
    public class SpiritEnhancePerformance : MonoBehaviour
    {
        [SerializeField]
        private AudioSource audioSource;

        /// <summary>
        /// materialIcons, materialAnchorRect, midPointRect and emptyObjects are indexed by the same
        /// slot number, so each needs at least as many entries as the materials list passed in.
        /// </summary>
        [SerializeField]
        private ItemIcon[] materialIcons;
        [SerializeField]
        private RectTransform[] materialAnchorRect;
        [SerializeField]
        private Transform[] midPointRect;

        [SerializeField]
        private Transform sdModelTransform;

        [SerializeField]
        private Button backPanelButton;

        [SerializeField]
        private Image backPanelImage;

        [SerializeField]
        private GameObject[] emptyObjects;

        [Header("FontImage")]
        [SerializeField]
        private GameObject[] fontObject;

        public void StartEnhancePerformance(int rootMSpiritId, List<SpiritEnhanceMaterialCell> materials, System.Action callBack)
        {
            // Take(1) means a tap runs the callback once for this call, then hides the
            // performance.
            backPanelButton.OnClickAsObservableWithEffect()
                .Take(1)
                .Subscribe(_ =>
                {
                    callBack();
                    gameObject.SetActive(false);
                }).AddTo(this);

            //素材一覧を設定
            for (var i = 0; i < materialIcons.Length; i++)
            {
                materialIcons[i].gameObject.SetActive(false);
                // A previous run moved the icons along their paths, so they go back to their
                // anchor positions here.
                materialIcons[i].GetComponent<RectTransform>().anchoredPosition = materialAnchorRect[i].anchoredPosition;
                // A previous run faded the icons to transparent, so full opacity is restored here.
                materialIcons[i].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            }

            foreach(GameObject fonts in fontObject)
            {
                fonts.SetActive(false);
            }

            gameObject.SetActive(true);
            // The back panel starts fully transparent and is faded in only when an icon reaches
            // the model.
            backPanelImage.color = new Color32(255, 255, 255, 0);

            audioSource.volume = AudioManager.Instance.SE.volume;

            var assetBundleManager = OtogiAssetBundleManager.Instance;

            // The voice bundle name uses integer division, so id 12345 loads voice_other_1234. The
            // clip named "enhance" is picked, or null if there is none. CombineLatest emits once
            // both loads have produced a value.
            Observable.CombineLatest(assetBundleManager.LoadVoices($"sound/voice/other/voice_other_{rootMSpiritId / 10}").Select(voicies => voicies.Where(voice => voice.name == "enhance").FirstOrDefault()),
            assetBundleManager.LoadAsset<GameObject>($"chara/spine/{rootMSpiritId}", "prefab"),
            (voice, prefab) => new { voice, prefab })
           .Subscribe(spirit =>
           {
               //SD立ち絵置き換え
               foreach (Transform obj in sdModelTransform)
               {
                   // Clears any SD model left from an earlier performance before placing the new
                   // one.
                   Destroy(obj.gameObject);
               }

               GameObject spiritSD = Instantiate(spirit.prefab, sdModelTransform);
               spiritSD.transform.localPosition = new Vector3(1000, -777, 8);

               bool startMotion = false;

               //素材アイコン表示＋アニメーション
               for (int i = 0; i < materials.Count; i++)
               {
                   // A null Id marks an empty slot. Its icon stays hidden and its empty object
                   // stays off.
                   if (materials[i].Id == null)
                   {
                       continue;
                   }

                   emptyObjects[i].SetActive(true);
                   var material = MasterDataManager.Instance.MMaterials[materials[i].MasterId];
                   materialIcons[i].SetItem(ItemType.Material, material.Id);
                   materialIcons[i].gameObject.SetActive(true);

                   var icon = materialIcons[i];
                   Vector3 vec = midPointRect[i].localPosition;

                   //中心に向けて移動
                   icon.transform.DOShakeScale(0.5f, 0.5f, 10, 90.0f, true).OnComplete(() =>
                   {
                       // The icon follows a Catmull-Rom curve through its mid point to the SD
                       // model's local position. InExpo makes it speed up as it arrives.
                       icon.transform.DOLocalPath(new Vector3[]{vec, sdModelTransform.transform.localPosition}, 0.5f, PathType.CatmullRom, PathMode.Full3D, 10).SetEase(Ease.InExpo)
                       .OnComplete(() =>
                       {
                            //Font表示アニメーションが発動した時点でカットイン下げてFont完成まで待ってる感を出す
                            DOTween.To(() => backPanelImage.color, alpha => backPanelImage.color = alpha, new Color(1,1,1,1), 0.2f)
                            .OnComplete(() =>
                            {
                                // Every icon reaches this point, but the flag stops later arrivals
                                // from restarting the fonts and voice.
                                if (startMotion)
                                {
                                    return;
                                }

                                int index = 0;

                                //表示文字列を設定
                                foreach (GameObject fonts in fontObject)
                                {
                                    fonts.SetActive(true);
                                    Vector3 localPos = fonts.transform.localPosition;
                                    fonts.transform.localPosition = new Vector2(localPos.x, localPos.y + 350);
                                    // Each font starts 350 units above its rest spot and bounces
                                    // down, staggered by index. Index 0 starts at once and index 2
                                    // after 0.5s, while their shakes last 0.75s and 1.25s.
                                    fonts.transform.DOLocalMoveY(localPos.y, 0.75f, false).SetEase(Ease.OutBounce).SetDelay(0.25f * index);
                                    fonts.transform.DOShakeScale(0.75f + (0.25f * index), 1, 10,  90f, true);
                                    index++;
                                }

                                startMotion = true;

                                if (spirit.voice != null)
                                {
                                    AudioManager.Instance.Voice.clip = spirit.voice;
                                    AudioManager.Instance.Voice.Play();
                                }

                                // After the fonts are set off, the panel fades back out over one
                                // second.
                                DOTween.To(() => backPanelImage.color, alpha => backPanelImage.color = alpha, new Color(1,1,1,0), 1.0f);
                            });
                       });

                       // This fade starts along with the path tween, not after it, so the icon has
                       // vanished by about the time it lands (0.6s fade against a 0.5s path).
                       DOTween.To(() => icon.GetComponent<Image>().color, col => icon.GetComponent<Image>().color = col, new Color(1,1,1,0), 0.6f)
                       .SetEase(Ease.InExpo);
                   });
               }            
           }).AddTo(this);
        }

        private void OnEnable()
        {
            // Empty-slot markers are switched back on only for slots filled in the current run.
            foreach(GameObject obj in emptyObjects)
            {
                obj.SetActive(false);
            }
            
            //z軸0に初期化
            foreach(ItemIcon icon in materialIcons)
            {
                var transform = icon.transform;
                var localPos = transform.localPosition;
                localPos.z = 0.0f;
                transform.localPosition = localPos;
            }
        }
    }
}
