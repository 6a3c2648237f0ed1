using System;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Battle.Objects
{
    /// <summary>
    /// モンスターの上に出て浮かび上がって消えるダメージ・回復の数字
    /// </summary>
    public class BattleDamageObject : MonoBehaviour
    {
        /// <summary>数字</summary>
        [SerializeField] private Text number;
        /// <summary>弱点・クリティカル・ミスなどの文字</summary>
        [SerializeField] private Image label;

        /// <summary>
        /// position に数字（ミスの時は null で文字だけ）を出し、duration かけて浮かべて消す。消えたら流れる。
        /// </summary>
        public IObservable<Unit> Show(long? value, Color color, Vector3 position, float duration)
        {
            var subject = new ReplaySubject<Unit>();
            gameObject.SetActive(true);
            transform.position = position;
            number.text = value.HasValue ? value.Value.ToString() : string.Empty;
            number.color = color;
            label.color = Color.white;
            DOTween.Sequence()
                .Append(transform.DOMove(position + new Vector3(0, 0.5f, 0), duration))
                .Join(DOTween.To(() => number.color.a, a =>
                {
                    number.color = new Color(color.r, color.g, color.b, a);
                    label.color = new Color(1, 1, 1, a);
                }, 0f, duration).SetEase(Ease.InSine))
                .OnComplete(() =>
                {
                    gameObject.SetActive(false);
                    subject.OnNext(Unit.Default);
                    subject.OnCompleted();
                });
            return subject;
        }
    }
}
