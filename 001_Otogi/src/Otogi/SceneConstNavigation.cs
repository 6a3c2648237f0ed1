/*
 * Shows a full-screen navigation character by clearing this transform's children and building a
 * stand prefab for monsterId under it. Every tap on the character plays a looping random facial
 * animation.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx.Async;
using UniRx;

namespace Otogi {
    /// <summary>
    /// 全画面で表示できるナビゲーションキャラ.
    /// </summary>
    public class SceneConstNavigation : MonoBehaviour
    {
        [SerializeField] private RawImage standImage = default;
        [SerializeField] private string monsterId;
        
        public IObservable<CharaStandController> ShowNavigationCharacter(int? naviId = null, StandImageType imageType = StandImageType.Normal)
        {
            // A null id keeps the serialized or previously set monsterId, so later calls without
            // an id reuse the last character.
            if(naviId != null) {
                monsterId = naviId.ToString();
            }

            this.transform.DestroyActiveChilds();
            return SingletonMonoBehaviour<OtogiAssetBundleManager>.Instance.CreateCharaStandPrefab(monsterId, this.transform, imageType).Select(controller =>
            {
                controller.SetTapAction(() =>
                {
                    controller.RamdomFacial(isLoop: true, isInit: true);
                });
                return controller;
            });
        }
    }
}
