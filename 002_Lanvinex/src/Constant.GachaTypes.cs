public partial class Constant
{
    /// <summary>
    /// ガチャの種類
    /// </summary>
    public enum GachaTypes
    {
        // 通常ガチャ
        Normal = 0,

        // プレミアムガチャ
        Premium = 1,

        // プレミアムガチャDMM
        PremiumTorvatra = 2,

        // チケットガチャ
        Ticket = 3,

        // ステップアップガチャ
        Stepup = 4,

        // スタンプ売却ガチャ
        Stamp = 5,

        //ボタン１回ガチャ
        OneButton = 6,

        //ボタン１交換屋さん
        OneButtonExchange = 7,

        // 討伐戦ガチャ
        Raid = 8,

        // アイテムパック
        Itempack = 9,

        //ステップアッチケット2ボタン
        TwoButtonTicket = 10,

        //スクラッチ
        Scratch = 11,

        //ガチャ三種データ作成のための登録
        AnotherThreeGachas = 12
    }
}
