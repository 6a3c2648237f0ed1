using Otogi;

/// <summary>
/// シーンをセットアップするクラス
/// </summary>
public class SceneSetupManager
{
    public string GetUrl { get; set; }
}
