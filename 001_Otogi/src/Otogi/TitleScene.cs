namespace Otogi
{
    /// <summary>
    /// タイトルシーンのスクリプト SceneChangerに開始完了を知らせ、遷移のフェードを明ける (SceneBase の既定)
    /// </summary>
    public class TitleScene : SceneBase
    {
    }
}
