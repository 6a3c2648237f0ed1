/*
 * Holds the playback speed for monster Spine animators and writes it onto every Animator under
 * each monster on the field. The monster manager reads Speed when it creates a new Spine, so one
 * speed value reaches both monsters already placed and monsters that appear later.
 */
using UnityEngine;

namespace Otogi.Battle.Managements
{
    /// <summary>
    /// モンスターの動き（アニメーション）の再生速度
    /// </summary>
    public class BattleAnimationManager
    {
        private readonly BattleClientApi api;

        /// <summary>今の再生速度（新しく出たモンスターにも掛ける）</summary>
        public float Speed { get; private set; } = 1f;

        public BattleAnimationManager(BattleClientApi battleClientApi)
        {
            api = battleClientApi;
        }

        /// <summary>
        /// 戦場のモンスターの動きの速さを変える（倍速の時は 1 / 倍率 が渡される：待ち時間の係数）
        /// </summary>
        public void SetSpeed(float timeFactor)
        {
            // Turns the wait-time factor into an Animator speed. For example, 0.5 (double speed)
            // gives 2. Zero or a negative factor falls back to 1 instead of dividing.
            Speed = timeFactor > 0 ? 1f / timeFactor : 1f;
            foreach (var monster in api.BattleMonsterManager.GetMonsterDatas())
            {
                if (monster.Spine == null)
                {
                    continue;
                }
                foreach (var animator in monster.Spine.GetComponentsInChildren<Animator>())
                {
                    animator.speed = Speed;
                }
            }
        }
    }
}
