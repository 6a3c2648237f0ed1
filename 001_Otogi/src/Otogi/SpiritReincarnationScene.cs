/*
 * Scene for choosing a spirit to reincarnate. SceneStart passes the scene's initialization subject
 * to the selection panel, which reports when it is ready.
 */
using UniRx;
using UnityEngine;

namespace Otogi
{
    /// <summary>
    /// 精霊の転生 所持精霊の一覧から転生させる精霊を選ぶ (一覧は読み込み終わると初期化完了を知らせる)
    /// </summary>
    public class SpiritReincarnationScene : SceneBase
    {
        [SerializeField] private SpiritReincarnationSpiritSelectPanel spiritSelectPanel;

        public override void SceneStart(Subject<Unit> onSceneInitialized)
        {
            spiritSelectPanel.InitializeSpiritContent(onSceneInitialized);
        }
    }
}
