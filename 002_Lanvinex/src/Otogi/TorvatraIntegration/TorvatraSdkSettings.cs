namespace Otogi.TorvatraIntegration
{
    /// <summary>
    /// SDKのパラメータ定義
    /// </summary>
    public class TorvatraSdkSettings
    {
        /// <summary>
        /// DMM管理画面から取得したシステムファイルを中身展開したフォルダ名
        /// </summary>
        public string AppId { get; set; }

        /// <summary>
        /// ゲーム名 
        /// 現在時点では残っているのは後方互換対応
        /// </summary>
        public string GameName { get; set; }

        /// <summary>
        /// 開発モード制御フラグ
        /// "developmentmode":"debug" SDK決済画面（テスト用）
        /// "developmentmode":"release" SDK決済画面（本番用）
        /// </summary>
        public string DevelopmentMode { get; set; }

        /// <summary>
        /// コンシューマーキー
        /// </summary>
        public string ConsumerKey { get; set; }

        /// <summary>
        /// シークレットコンシューマーキー
        /// </summary>
        public string ConsumerSecret { get; set; }

        /// <summary>
        /// 環境設定
        /// "environment": "dev" 開発環境
        /// "environment": "staging" 本番環境
        /// "environment": "prod" 本番環境
        /// </summary>
        public string Environment { get; set; }
    }
}
