/// <summary>
/// GemShop管理クラス
/// </summary>
public class GemShopManager
{
}
