public partial class Constant
{
    /// <summary>
    /// すごろくのアイコン設定
    /// </summary>
    public enum SugorokuIconStyles
    {
        /// <summary>
        /// 選択後タップ不可
        /// </summary>
        None = 1,

        /// <summary>
        /// 報酬
        /// </summary>
        Reward = 2,

        /// <summary>
        /// カスタム表示 カスタムアイコンは先行開封時のみ
        /// <c><see cref="Otogi.ApiClients.SugorokuSquareSettingsModel.CustomIcon"/></c>
        /// </summary>
        Custom = 3,
    }
}
