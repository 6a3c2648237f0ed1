/*
 * Sends the player's auto-skill and auto-chain preferences, held in Global.BattleMng.Config, to
 * the battle server and wires the configuration panel. initializeUserAutoPreferencies loads the
 * stored settings and sends them once. Initialized binds the two toggles and the speed button.
 * Each handler writes Config first and then resends it or applies it, so the server and the panel
 * read from the same Config object.
 */
using Lanvinex.BattleEngine.Models;

namespace Otogi.Battle.Managements
{
    /// <summary>
    /// プレイヤーのバトル設定をバトルサーバーに伝える（オートのスキル・チェイン）
    /// </summary>
    public class BattleConfigurationManager
    {
        private readonly BattleClientApi api;

        public BattleConfigurationManager(BattleClientApi battleClientApi)
        {
            api = battleClientApi;
        }

        /// <summary>保存してあるバトル設定を読み、オートの設定をサーバーに伝える</summary>
        public void initializeUserAutoPreferencies()
        {
            Global.BattleMng.InitializedConfiguration();
            SendAutoPreferences();
        }

        /// <summary>今の設定のオートをサーバーに伝える</summary>
        private void SendAutoPreferences()
        {
            var config = Global.BattleMng.Config;
            var categories = AutoSkillCategories.None;
            // The array order matches SkillCards by index: SkillCards[0] enables Attack, [1]
            // Support, and so on. Entries past the shorter of the two arrays are ignored by the
            // loop bound. For example, SkillCards {true, false, true} gives Attack |
            // AttackMagical.
            var cards = new[] { AutoSkillCategories.Attack, AutoSkillCategories.Support, AutoSkillCategories.AttackMagical, AutoSkillCategories.SupportMagical, AutoSkillCategories.SpecialAnotherSkill };
            for (var i = 0; i < cards.Length && i < config.SkillCards.Length; i++)
            {
                if (config.SkillCards[i])
                {
                    categories |= cards[i];
                }
            }
            api.ApiFacade.Action.ConfigureAutoSkill(
                config.SkillMode == BattleManager.AutoMode.Auto ? AutoSkillMode.Enabled : AutoSkillMode.Disabled,
                categories);
            api.ApiFacade.Action.ConfigureAutoChainSkill(
                config.ChainMode == BattleManager.AutoMode.Auto ? AutoSkillMode.Enabled : AutoSkillMode.Disabled,
                config.ChainActiveIndex,
                config.HasEnraged ? AutoChainSkillSpecialConditions.UseOnEnragedBoss : AutoChainSkillSpecialConditions.None);
        }

        /// <summary>
        /// バトルが始まった：設定ボタンに今の設定を出し、押されたら設定を変えてサーバーに伝える
        /// </summary>
        public void Initialized(BattleEngineState battleState, BattleModes battleMode)
        {
            var configurationObject = api.BattleObjectManager.GetBattleConfigurationObject();
            var config = Global.BattleMng.Config;
            configurationObject.Set(config.SkillMode == BattleManager.AutoMode.Auto, config.ChainMode == BattleManager.AutoMode.Auto, config.Speed);
            // A toggle only flips the mode. The category flags are rebuilt from SkillCards on
            // every send.
            configurationObject.AutoSkill.onValueChanged.AddListener(isOn =>
            {
                config.SkillMode = isOn ? BattleManager.AutoMode.Auto : BattleManager.AutoMode.Manual;
                SendAutoPreferences();
            });
            configurationObject.AutoChain.onValueChanged.AddListener(isOn =>
            {
                config.ChainMode = isOn ? BattleManager.AutoMode.Auto : BattleManager.AutoMode.Manual;
                SendAutoPreferences();
            });
            configurationObject.Speed.onClick.AddListener(() =>
            {
                // 1倍 → 2倍 → 4倍 → 1倍
                config.Speed = config.Speed >= 4 ? 1 : config.Speed * 2;
                api.BattleSpeed = config.Speed;
                api.ApiFacade.Action.SetSpeed(config.Speed);
                configurationObject.Set(config.SkillMode == BattleManager.AutoMode.Auto, config.ChainMode == BattleManager.AutoMode.Auto, config.Speed);
            });
        }
    }
}
