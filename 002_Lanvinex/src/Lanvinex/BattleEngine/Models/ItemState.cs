/*
 * Per-battle state of one item: a reference to its master Item, its readiness, cooltime progress
 * and timings in milliseconds, and the stock left.
 */
namespace Lanvinex.BattleEngine.Models {
    public class ItemState {
        public int EntityId { get; set; }
        public int ItemId { get; set; }
        public Item ItemRef { get; set; }
        public bool IsReady { get; set; }
        public int CooltimeProgress { get; set; }
        public int CurrentCooltimeMilliseconds { get; set; }
        public int CooltimeMilliseconds { get; set; }
        public int StockLeft { get; set; }
    }
}
