/*
 * Starts the encyclopedia screen on the character list. It hides the sort window, routes the
 * footer's tab changes to the header's sort button, shows the character list and matches the
 * header to it, then runs the base start.
 */
using UniRx;
using UnityEngine;

namespace Otogi
{
    /// <summary>
    /// 図鑑画面 キャラの一覧から始め、フッターのタブで一覧を切り替え、ヘッダーの並び替えボタンをその一覧に合わせる
    /// </summary>
    public class EncyclopediaScene : SceneBase
    {
        [SerializeField] private EncyclopediaPanelManager encyclopediaPanelManager;
        //! ヘッダーの並び替えボタンが開く
        [SerializeField] private EncyclopediaSortWindow sortWindow;
        [SerializeField] private EncyclopediaHeader encyclopediaHeader;
        [SerializeField] private EncyclopediaFooter encyclopediaFooter;

        public override void SceneStart(Subject<Unit> onSceneInitialized)
        {
            sortWindow.gameObject.SetActive(false);
            encyclopediaFooter.Callback = encyclopediaHeader.UpdateSortWindow;
            // The current type is set before UpdatePanel, so later SortStatus reads and direction
            // changes apply to the character list.
            encyclopediaPanelManager.CurrentEncyclopediaType = EncyclopediaType.Chara;
            encyclopediaPanelManager.UpdatePanel(EncyclopediaType.Chara);
            encyclopediaHeader.UpdateSortWindow(EncyclopediaType.Chara);
            base.SceneStart(onSceneInitialized);
        }
    }
}
