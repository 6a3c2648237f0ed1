namespace Otogi.TorvatraIntegration
{
    /// <summary>
    /// JSから渡される決済情報
    /// </summary>
    public class PaymentRequest
    {
        /// <summary>
        /// 商品名(64文字以内)
        /// </summary>
        public string ItemName { set; get; }

        /// <summary>
        /// 商品の説明(512文字以内)
        /// </summary>
        public string ItemDescription { set; get; }

        /// <summary>
        /// ゲーム内通貨の個別ID(64文字以内)
        /// </summary>
        public int ItemId { set; get; }

        /// <summary>
        /// 購入価格
        /// </summary>
        public int Price { set; get; }

        /// <summary>
        /// サムネイル画像URL(256文字以内)
        /// </summary>
        public string ImageUrl { set; get; }
    }
}
