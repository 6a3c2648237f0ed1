/*
 * Draws a stage progress gauge whose behaviour depends on the stage type given to Initialized: a
 * Proceeding gauge fills as the AI scenario advances, while an Enraged gauge starts full, drains
 * and never refills. Initialized stores the sprite manager and stage type so Draw can show and
 * reset the gauge later. Set tweens the fill toward the new value, and either Close overload hides
 * the gauge, at once or after tweening it to empty. prevFillAmount is the shared state that keeps
 * the Enraged gauge from going back up.
 */
using DG.Tweening;
using Lanvinex.BattleEngine.Models;
using Otogi.Battle.Managements;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Battle.Objects
{
    /// <summary>
    /// ステージの流れを表すオブジェクト
    /// スリッド演出
    /// </summary>
    public class BattleStageCounterObject : MonoBehaviour
    {
        /// <summary>フレーム</summary>
        [SerializeField] private Image frame;

        /// <summary>ゲージ</summary>
        [SerializeField] private Image gage;

        /// <summary>ゲージのアニメーション用に保持</summary>
        private float prevFillAmount { get; set; }

        /// <summary>バトル用のスプライトハンドラ</summary>
        private BattleSpriteManager BattleSpriteHandler { get; set; }

        /// <summary>演出の種類</summary>
        public BattleMonsterStatusManager.StageType StageType { get; private set; }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialized(BattleSpriteManager sh, BattleMonsterStatusManager.StageType stageType)
        {
            // Default frame and gauge sprite ids; only Enraged switches to a different frame.
            int frameNo = 204;
            int gageNo = 178;
            // Any other stage type keeps whatever fill the gauge already has.
            if (stageType == BattleMonsterStatusManager.StageType.Proceeding)
            {
                gage.fillAmount = 0f;
            }
            else if (stageType == BattleMonsterStatusManager.StageType.Enraged)
            {
                gage.fillAmount = 1f;
                frameNo = 208;
            }

            // Resetting prevFillAmount here lets an Enraged gauge drain again from full after each
            // Draw.
            prevFillAmount = gage.fillAmount;
            frame.sprite = sh.GetSprite("Basic", frameNo);
            gage.sprite = sh.GetSprite("Basic", gageNo);
            StageType = stageType;
            BattleSpriteHandler = sh;
        }

        /// <summary>
        /// 演出表示
        /// </summary>
        public void Draw()
        {
            frame.enabled = true;
            gage.enabled = true;
            // Reuses the stored handler and stage type, so Initialized must have been called once
            // before Draw.
            Initialized(BattleSpriteHandler, StageType);
        }

        /// <summary>
        /// ゲージをセット
        /// </summary>
        public void Set(AiScenarioProgress progress)
        {
            float fillAmount = 0f;
            if (StageType == BattleMonsterStatusManager.StageType.Proceeding)
            {
                // For example, Value 3 of Max 10 gives 0.3; a Value of 0 or below leaves the
                // target at 0.
                if (progress.Value > 0)
                {
                    fillAmount = (float)progress.Value / (float)progress.Max;
                }
            }
            else if (StageType == BattleMonsterStatusManager.StageType.Enraged)
            {
                float value = (float)progress.Value / (float)progress.Max;
                // The gauge shows what remains, so 3 of 10 gives 0.7.
                fillAmount = 1f - value;
                // A fill above the last recorded one is ignored, so the Enraged gauge only drains;
                // an equal or lower value is recorded and tweened.
                if (prevFillAmount < fillAmount)
                {
                    return;
                }

                prevFillAmount = fillAmount;
            }

            // Any other stage type tweens to 0. Each call starts a new 0.3-second tween from the
            // current fill.
            DOTween.To(
                () => gage.fillAmount,
                (fa) => gage.fillAmount = fa,
                fillAmount,
                0.3f);
        }

        /// <summary>
        /// クローズ
        /// </summary>
        public void Close()
        {
            // Hides the gauge and empties it at once, without a tween; prevFillAmount is left for
            // Draw to reset.
            gage.fillAmount = 0f;
            frame.enabled = false;
            gage.enabled = false;
        }

        /// <summary>
        /// クローズ
        /// </summary>
        public void Close(float duration)
        {
            // Empties the gauge over the given duration and hides the frame and gauge only when
            // the tween completes.
            DOTween.To(
                    () => gage.fillAmount,
                    (fa) => gage.fillAmount = fa,
                    0f,
                    duration)
                .OnComplete(() =>
                {
                    frame.enabled = false;
                    gage.enabled = false;
                });
        }
    }
}
