using System;
using Otogi;
using DG.Tweening;

public class UUser
{
    /// <summary> 所持ジェム </summary>
    public int Gem { get; set; }
    /// <summary> 無料ジェム </summary>
    public int FreeGem { get; set; }
}

/// <summary>
/// グローバルUI情報クラス
/// </summary>
public class GlobalUI
{
    /// <summary> ステータス情報が更新された時のActionを設定 </summary>
    public Action<object, EventArgs> UserDataUpdated { get; set; }
    /// <summary> ステータス情報を更新を要求する時のActionを設定 </summary>
    public Action<object, EventArgs> UserDataUpdateRequested { get; set; }

    public UUser uUser = new UUser();
}
