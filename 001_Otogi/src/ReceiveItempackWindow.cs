/*
 * Data shapes for item packs. ItempackInfo keeps its pack settings in private properties, and
 * ItempackResult lists the received items along with a featured item named by id and type.
 */
using static Constant;
using Lanvinex.Responses;
using Otogi.Animation;
using Otogi.ApiClients;
using Shared;
using UniRx;
using UnityEngine;
using UnityEngine.UI;


public class ItempackInfo
{
    private int ItempackID { get; set; }

    private int Price { get; set; }

    private string BackgroundResourceUri { get; set; }

    private string BuyButtonResourceUri { get; set; }

    /// <summary>
    /// Nullable, so the roll limit may have no value.
    /// </summary>
    private int? RollsLimit { get; set; }

    private int? RollsLeft { get; set; }
}

public class ItempackResult
{
    public int FeaturedItemId { get; set; }

    public ItemType FeaturedItemType { get; set; }

    public ItemData[] Items { get; set; }

    public class ItemData
    {
        public int ItemId { get; set; }

        public string Name { get; set; }

        public ItemType ItemType { get; set; }

        public Rarity Rarity { get; set; }

        public int Quantity { get; set; }

        public bool HasBeenSeenBefore { get; set; }

        public bool SentToGiftBox { get; set; }
    }
}
