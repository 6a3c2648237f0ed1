/*
 * Links user-data refresh requests during a battle to redrawing the battle's item buttons.
 */
using System;
using UniRx;

namespace Otogi.Battle
{
    /// <summary>
    /// 戦闘中のウィンドウとユーザー情報の更新をつなぐ BattleClientが開始時にGlobal.gUIへ登録し、終了時に外す
    /// </summary>
    public class BattleWindowManager
    {
        private readonly BattleClientApi api;

        public BattleWindowManager(BattleClientApi battleClientApi)
        {
            api = battleClientApi;
        }

        /// <summary>
        /// ユーザー情報の更新を求められたら、サーバーから読み直してから更新を知らせる
        /// </summary>
        public void UserDataUpdateRequested(object sender, EventArgs e)
        {
            // The updated event fires only after the data has been reloaded from the server.
            GlobalDataManager.Instance.UpdateAtom()
                .Subscribe(_ => Global.gUI.UserDataUpdated?.Invoke(sender, e));
        }

        /// <summary>
        /// ユーザー情報が更新されたら、所持数を示すアイテムのボタンを今の状態で描き直す
        /// </summary>
        public void UserDataUpdated(object sender, EventArgs e)
        {
            // Returns without drawing while the battle state or object manager is absent, so an
            // update arriving then is ignored.
            if (api.BattleState == null || api.BattleObjectManager == null)
            {
                return;
            }
            // The buttons are rebuilt from the current battle state's items, showing the latest
            // held counts.
            api.BattleObjectManager.GetItemGroup().ItemButton.SetItems(api.BattleState.Items);
        }
    }
}
