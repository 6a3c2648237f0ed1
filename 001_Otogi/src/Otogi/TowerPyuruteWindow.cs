/*
 * Plays the tower reward animation: a character slides in, the door opens, reward icons pop out,
 * the character leaves, then the window closes and an OK dialog appears. Show sets the floor text
 * and cosmos-tower visuals, then returns a deferred chain of tween-driven steps. Each step wraps a
 * DOTween OnComplete callback in a Subject, so the next step starts only after that tween ends.
 * Nothing runs until the caller subscribes.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// 塔の報酬獲得演出画面
    /// </summary>
    public class TowerPyuruteWindow : Window
    {
        /// <summary>
        /// ぴゅるるプレハブ
        /// </summary>
        [SerializeField]
        private GameObject pyurute;

        /// <summary>
        /// Used only for the cosmos tower; other towers keep the controller already on the prefab.
        /// </summary>
        [SerializeField]
        private RuntimeAnimatorController cosmosAnimationController;

        /// <summary>
        /// アイテムアイコン
        /// </summary>
        [SerializeField]
        private GameObject resultItem;

        /// <summary>
        /// ドアのイメージ
        /// </summary>
        [SerializeField]
        private Image doorImge;

        /// <summary>
        /// ドアのスプライト
        /// </summary>
        [SerializeField]
        private Sprite[] doorSprites;

        /// <summary>
        /// 宇宙版ドアのスプライト
        /// </summary>
        [SerializeField]
        private Sprite[] cosmosDoorSprites;

        /// <summary>
        /// アイテムアイコン
        /// </summary>
        [SerializeField]
        private ItemIcon itemIcon;

        /// <summary>
        /// 床のイメージ
        /// </summary>
        [SerializeField]
        private Image floorImage;

        /// <summary>
        /// 宇宙版床のイメージ
        /// </summary>
        [SerializeField]
        private Sprite cosmosFloorSprite;

        /// <summary>
        /// 階数のテキスト
        /// </summary>
        [SerializeField]
        private Text floorText;

        /// <summary>
        /// Rewards is enumerated only when the door-opening tween finishes, not when the arguments
        /// are built.
        /// </summary>
        public class Arguments : Window.Arguments
        {
            public TowerScene.TowerTypes TowerType { get; set; }

            /// <summary>
            /// 報酬のリスト
            /// </summary>
            public IEnumerable<ApiClients.RewardInfoViewModel> Rewards;

            public int Floor;

            public Arguments(IEnumerable<ApiClients.RewardInfoViewModel> rewards, int floor, TowerScene.TowerTypes towerType)
            {
                this.Rewards = rewards;
                this.Floor = floor;
                this.TowerType = towerType;
            }
        }

        /// <summary>
        /// 表示時の処理
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public IObservable<Unit> Show(Window.Arguments args = null)
        {
            base.Show(args);
            // Show requires an Arguments instance here, because floor, tower type and rewards are
            // all read from it below. Floor 5 displays as "5F".
            var window = args as Arguments;
            floorText.text = string.Format("{0}F", window.Floor);
            // Only the cosmos tower overrides visuals here; for other towers the door keeps its
            // current sprite until the second normal sprite is set later.
            if (window.TowerType.Equals(TowerScene.TowerTypes.CosmosTower)) {
                pyurute.GetComponent<Animator>().runtimeAnimatorController = cosmosAnimationController;
                floorImage.sprite = cosmosFloorSprite;
                doorImge.sprite = cosmosDoorSprites[0];
            }
            return
                Observable.Defer(() =>
                {
                    var subject = new Subject<List<GameObject>>();
                    // After a 0.5s delay the character slides to local x 90 over 0.35s, so this
                    // stage ends about 0.85s after subscription.
                    var moveTo = pyurute.transform.DOLocalMoveX(90, 0.35f);
                    moveTo.OnComplete(() =>
                    {
                        var param = window.TowerType;
                        List<GameObject> instance;
                        if (param.Equals(TowerScene.TowerTypes.CosmosTower)) {
                            doorImge.sprite = cosmosDoorSprites[1];
                        } else {
                            doorImge.sprite = doorSprites[1];
                        }
                        // Jumping to its own position makes the result item bounce once in place,
                        // 10 units high.
                        resultItem.transform.DOLocalJump(resultItem.transform.localPosition, 10.0f, 1, 0.25f);
                        instance = new List<GameObject>();
                        var i = 0;
                        foreach (var reward in window.Rewards)
                        {
                            // Makes one icon copy per reward, parented to this window without
                            // keeping world position, and i indexes the copy just added. An empty
                            // reward list yields no icons.
                            instance.Add( Instantiate(itemIcon.gameObject, this.transform, false));
                            instance[i].GetComponent<ItemIcon>().SetItem(reward.ItemType, reward.ItemId);
                            ++i;
                        }

                        //アイテム取得
                        subject.OnNext(instance);

                        subject.OnCompleted();
                    });
                    moveTo.SetDelay(0.5f);

                    return subject.AsObservable();
                })
                //飛び出していくアニメーション
                .Select(objects =>
                {
                    for (int i = 0; i < objects.Count; i++)
                    {
                        objects[i].transform.DOScale(new Vector3(1f, 1f, 1f), 0.25f);
                        // Integer Random.Range excludes the maximum, so x falls in -300..149 and
                        // the jump count in 2..5.
                        objects[i].transform.DOLocalJump(new Vector3(UnityEngine.Random.Range(-300, 150), -160.0f, 0), 30.0f, UnityEngine.Random.Range(2, 6), 0.25f);
                    }

                    return Unit.Default;
                })
                .SelectMany(_ =>
                {
                    var subject = new Subject<Unit>();

                    // Runs alongside the icon jumps: after a 0.25s delay the character moves to x
                    // 200 over 0.35s, then shrinks to zero while moving to (224,10) over 0.25s.
                    var moveTo = pyurute.transform.DOLocalMoveX(200, 0.35f);
                    moveTo.OnComplete(() =>
                    {
                        pyurute.transform.DOScale(new Vector3(0, 0, 0), 0.25f);
                        var move = pyurute.transform.DOLocalMove(new Vector3(224, 10, 0), 0.25f);
                        move.OnComplete(() =>
                        {
                            subject.OnNext(Unit.Default);

                            subject.OnCompleted();
                        });
                    });
                    moveTo.SetDelay(0.25f);
                    return subject.AsObservable();
                })
                //取得時のアイキャッチを出す
                .SelectMany(_ => {
                    // The window closes before the dialog opens, and the observable from Show
                    // emits whatever the dialog emits.
                    base.Close();
                    return Dialog.ShowOk("已取得道具。\n※若因持有數的限制而無法領取，對象物將會送至禮物箱。");
                });
        }
    }
}
