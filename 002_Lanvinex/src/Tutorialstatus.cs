public partial class Constant
{
    /// <summary>
    /// チュートリアル状態
    /// </summary>
    public enum Tutorialstatus
    {
        // 初期状態
        Install = 0,
        // 登録まで完了
        Registration = 1,
        // 編成まで完了
        Organization = 2,
        // チュートリアル戦闘開始
        Battle = 10,
        // チュートリアル終了
        TutorialEnd = 99,
    }
}
