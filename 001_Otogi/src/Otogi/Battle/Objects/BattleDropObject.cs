/*
 * Shows the box and money counts and flies a copy of the box icon into the counter.
 */
using System;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Battle.Objects
{
    /// <summary>
    /// 拾った宝箱の数とお金、倒した敵から宝箱が飛んでくる演出
    /// </summary>
    public class BattleDropObject : MonoBehaviour
    {
        [SerializeField] private Image icon;
        [SerializeField] private Text count;
        [SerializeField] private Text money;

        public void SetCount(int boxCount, int moneyCount)
        {
            count.text = boxCount.ToString();
            money.text = moneyCount.ToString();
        }

        /// <summary>
        /// sprite の宝箱を from から数の所まで飛ばす、着いたら流れる
        /// </summary>
        public IObservable<Unit> Fly(Sprite sprite, Vector3 from, float duration)
        {
            // This is a plain Subject and the tween starts at once, so a caller must subscribe
            // before the tween ends or it misses the arrival.
            var arrived = new Subject<Unit>();
            // The icon itself is cloned under this object, so the copy matches its look and size.
            var box = Instantiate(icon.gameObject, transform);
            box.GetComponent<Image>().sprite = sprite;
            box.transform.position = from;
            // The target is the icon's position at the moment Fly is called. On arrival the copy
            // is destroyed, and the stream emits once and then completes.
            box.transform.DOMove(icon.transform.position, duration).SetEase(Ease.InSine).OnComplete(() =>
            {
                Destroy(box);
                arrived.OnNext(Unit.Default);
                arrived.OnCompleted();
            });
            return arrived;
        }
    }
}
