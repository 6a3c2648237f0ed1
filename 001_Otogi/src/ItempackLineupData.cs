/*
 * Data holder for one item-pack lineup entry: id, item type and quantity.
 */
using Otogi.ApiClients;

public class ItempackLineupData
{
    public  int ID { get; set; }
    public ItemType ItemType { get; set; }
    public int Quantity { get; set; }
}
