namespace Otogi
{
    // 並び替えの基準
    public enum SortStatusType
    {
        Entry,
    }
}
