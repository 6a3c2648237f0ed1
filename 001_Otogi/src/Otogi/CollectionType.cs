namespace Otogi
{
    /// <summary>
    /// 収集イベントの種類 シーンの表示とフッターのクエストボタンの絵が変わる
    /// </summary>
    public enum CollectionType
    {
        Collection,
        Collaboration,
        Dimaito,
    }
}
