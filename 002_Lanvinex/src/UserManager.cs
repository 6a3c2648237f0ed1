/*
 * Stores the user's battle preference both in the cached preference model and on the server, where
 * it is sent asynchronously under the battle save key.
 */
using Otogi.ApiClients;
using UniRx;

/// <summary>
/// ユーザー情報を管理するクラス
/// </summary>
public class UserManager
{
    /// <summary>
    /// ユーザー情報
    /// </summary>
    public Otogi.UserPreferenceModel preference => Otogi.GlobalDataManager.Instance.UserPreference.Value;

    public void SetBattlePreference(string preference)
    {
        ValueModel value = new ValueModel() { Value = preference };
        string keyName = Global.DataMng.GetSaveModelKeyName(DataManager.SaveModelKey.Battle);
        // With no cached model yet, only the server copy is updated.
        if (Otogi.GlobalDataManager.Instance.UserPreference.Value != null)
        {
            Otogi.GlobalDataManager.Instance.UserPreference.Value.Battle = preference;
        }
        // The empty subscriber discards the server response.
        OtogiApiClientCreator.Instance.GetApiClient<UUsersClient>()
            .SetPreferenceAsync(keyName, value).ToObservable().ObserveOnMainThread().Subscribe(response => { });
    }
}
