public partial class Constant
{
    /// <summary>
    /// 探検隊とのフレンド関係状態
    /// </summary>
    public enum FriendStatus
    {
        /// <summary>
        /// 非フレンド
        /// </summary>
        NotFriend,

        /// <summary>
        /// フレンド
        /// </summary>
        Friend,

        /// <summary>
        /// フレンド申請送信済み
        /// </summary>
        FriendRequestSend,

        /// <summary>
        /// フレンド申請受信済み
        /// </summary>
        FriendRequestReceive,
    }
}
