/*
 * Turns the current battle configuration into one slash-separated string and hands it to the user
 * manager to store. It does nothing when no configuration exists.
 */
using System.Linq;

namespace Otogi.Battle.Managements
{
    /// <summary>
    /// プレイヤーのバトル設定（速度・オート・スキルカード・チェイン）を保存する
    /// </summary>
    public class BattleUserInfoManager
    {
        private readonly BattleClientApi api;

        public BattleUserInfoManager(BattleClientApi battleClientApi)
        {
            api = battleClientApi;
        }

        /// <summary>
        /// 今のバトル設定を BattleManager.InitializedConfiguration が読む形
        /// （速度/スキルのオート/説明/チェインのオート/カード:…/チェイン段階/チェイン演出カット/狂乱）でサーバーへ送る
        /// </summary>
        public void UpdateUserPreferences()
        {
            var config = Global.BattleMng.Config;
            if (config == null)
            {
                return;
            }
            // Each value's meaning comes from its place in the string, so adding or moving a field
            // shifts every later one. Booleans appear as True or False, the chain field is True
            // only in Auto mode, and skill cards are joined by colons: cards 5 and 8 give 5:8,
            // while no cards leave an empty field between two slashes.
            var preference = string.Join("/",
                config.Speed,
                config.SkillMode,
                config.IsSkillDescription,
                config.ChainMode == BattleManager.AutoMode.Auto,
                string.Join(":", config.SkillCards.Select(card => card.ToString())),
                config.ChainActiveIndex,
                Global.BattleMng.IsChainEffectCut,
                config.HasEnraged);
            Global.UserMng.SetBattlePreference(preference);
        }
    }
}
