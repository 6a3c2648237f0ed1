/*
 * Shows one monster's HP gauge, a trailing damage gauge, an action gauge and the slots for aura
 * icons. Initialize ties the display to an entity ID and sets both HP gauges to the same fill.
 * DrawHp then moves the main gauge at once and lets the trailing gauge catch up.
 */
using System;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Battle.Objects
{
    /// <summary>
    /// モンスター一体のステータス表示（HPゲージ、行動ゲージ、オーラの表示位置）
    /// </summary>
    public class BattleStatusObject : MonoBehaviour
    {
        /// <summary>HPゲージ</summary>
        [SerializeField] private Image hpGage;
        /// <summary>減った分を遅れて追いかけるゲージ</summary>
        [SerializeField] private Image hpDamageGage;
        /// <summary>行動ゲージ（リアルタイムバトル）</summary>
        [SerializeField] private Image activeGage;
        /// <summary>オーラアイコンを並べる位置</summary>
        [SerializeField] private Transform[] auraPositions;

        /// <summary>このステータスのモンスター</summary>
        public int EntityId { get; private set; }

        public void Initialize(int entityId, int hpPercent)
        {
            EntityId = entityId;
            // The percent becomes a fill from 0 to 1, so 65 gives 0.65.
            hpGage.fillAmount = hpPercent / 100f;
            hpDamageGage.fillAmount = hpGage.fillAmount;
            activeGage.fillAmount = 0f;
        }

        public Transform[] GetAuraPositions()
        {
            return auraPositions;
        }

        /// <summary>
        /// HPゲージを今のHPへ動かす（動き終わったら流れる）
        /// </summary>
        public IObservable<Unit> DrawHp(int hpPercent, float duration)
        {
            // A ReplaySubject keeps the end signal for late subscribers. The tween starts when
            // DrawHp is called, not on subscribe.
            var subject = new ReplaySubject<Unit>();
            // Values below 0 or above 100 are clamped, so they show as empty or full.
            var fill = Mathf.Clamp01(hpPercent / 100f);
            hpGage.fillAmount = fill;
            // The trailing gauge tweens from where it is. A drop from 80 to 30 shows 0.3 at once
            // while the trailing gauge slides down from 0.8, and on healing the trailing gauge
            // rises to meet the main one.
            DOTween.To(() => hpDamageGage.fillAmount, value => hpDamageGage.fillAmount = value, fill, duration)
                .OnComplete(() =>
                {
                    subject.OnNext(Unit.Default);
                    subject.OnCompleted();
                });
            return subject;
        }

        public void SetActiveGage(float fill)
        {
            activeGage.fillAmount = fill;
        }
    }
}
