/*
 * Connects the chain-skill gauge object to battle state. Initialize prepares the gauge and
 * subscribes its button, so a tap uses the chain skill only when CheckAction allows it, then plays
 * the bound effect. UpdateGage maps BattleState.ChainLevels onto gauge arguments. RemovePool
 * clears the CompositeDisposable. Each Initialize call adds another subscription until RemovePool
 * disposes them.
 */
using System;
using System.Linq;
using Otogi.Battle.Objects;
using UniRx;

namespace Otogi.Battle.Managements
{
    /// <summary>
    /// チェインスキルのゲージとボタン
    /// </summary>
    public class BattleChainSkillManager
    {
        private readonly BattleClientApi api;
        private readonly CompositeDisposable disposables = new CompositeDisposable();

        public BattleChainSkillManager(BattleClientApi battleClientApi)
        {
            api = battleClientApi;
        }

        /// <summary>
        /// ゲージの絵と演出を用意し、溜まっている時にボタンが押されたらチェインスキルを使う
        /// </summary>
        public void Initialize()
        {
            var chainObject = api.BattleObjectManager.GetBattleChainSkillObject();
            chainObject.Initialized(api.BattleSpriteManager);
            chainObject.Initialize();
            chainObject.ActionAsObservable().OnClickAsObservable()
                .Where(_ => chainObject.CheckAction())
                .Subscribe(_ =>
                {
                    api.ApiFacade.Action.UseChainSkill();
                    chainObject.BoundEffect();
                })
                .AddTo(disposables);
        }

        /// <summary>
        /// ゲージを今のチェインの段階毎の点数に合わせる（描き終わったら流れる）
        /// </summary>
        public IObservable<Unit> UpdateGage()
        {
            var levels = api.BattleState.ChainLevels;
            if (levels.Length == 0)
            {
                // With no chain levels there is nothing to draw, so the caller gets a one-value
                // stream that completes at once.
                return Observable.ReturnUnit();
            }
            return api.BattleObjectManager.GetBattleChainSkillObject().SetGage(levels
                .Select(level => new BattleChainSkillObject.GageArgs
                {
                    IsActive = level.IsReady,
                    Level = level.Level,
                    MaxPoints = level.MaxPoints,
                    CurrentPoints = level.CurrentPoints,
                    IsReady = level.IsReady,
                })
                .ToArray());
        }

        /// <summary>ボタンの購読を解く</summary>
        public void RemovePool()
        {
            disposables.Clear();
        }
    }
}
