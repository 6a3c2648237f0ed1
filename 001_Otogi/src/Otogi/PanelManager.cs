/*
 * Process-wide holder of which collection event panel is in front; it starts at Default.
 */
namespace Otogi
{
    /// <summary>
    /// イベントのシーンでいま前に出ているパネル 戻るボタンはこれを見て、パネルを閉じるかシーンを戻るかを決める
    /// </summary>
    public sealed class PanelManager
    {
        public static PanelManager Instance { get; } = new PanelManager();

        public CollectionEventScene.CollectionPanelType CollectionPanelType { get; set; } = CollectionEventScene.CollectionPanelType.Default;
    }
}
