/*
 * Snapshot of the episode screen, pushed before leaving for another scene and popped to rebuild
 * it; null IDs come back as -1 when restored.
 */
namespace Albevio
{
    /// <summary>
    /// 戻る用に積まれる表示状態
    /// </summary>
    public class EpisodeObject
    {
        public EpisodePanelManager.PanelType PanelType { get; set; }
        public EpisodePanelManager.ListType ListType { get; set; }
        public int? CurrentGroupId { get; set; }
        public int? CurrentWorldId { get; set; }
        public int? CurrentRootId { get; set; }
        public int? CurrentScenarioId { get; set; }
        public int? CurrentSelectedRootId { get; set; }
        public bool? CurrentSelectedFav { get; set; }
    }
}
