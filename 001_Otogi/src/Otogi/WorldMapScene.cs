/*
 * World map scene. Before the base awake, it copies the quest-button flags from Arguments into the
 * saved map data and marks the landing page. Without Arguments, the saved flags keep their
 * previous values.
 */
namespace Otogi
{
    /// <summary>
    /// ワールドマップのシーン メインクエスト・期間限定クエストのボタンを出すかを覚えておき、戻るときに同じ表示にする
    /// </summary>
    public class WorldMapScene : SceneBase
    {
        public class Arguments
        {
            public bool ShowKeyQuest { get; private set; }
            public bool ShowWeekQuest { get; private set; }
            //! バナーからガチャのワールドを開くとき
            public bool ShowGacha { get; private set; }

            public Arguments(bool showKeyQuest, bool showWeekQuest, bool showGacha)
            {
                ShowKeyQuest = showKeyQuest;
                ShowWeekQuest = showWeekQuest;
                ShowGacha = showGacha;
            }
        }

        public override void SceneAwake(object context, object result, Transition transition)
        {
            if (context is Arguments args)
            {
                Global.GameData.Map.showKeyQuest = args.ShowKeyQuest;
                Global.GameData.Map.showWeekQuest = args.ShowWeekQuest;
            }
            // Set on every entry, whether or not Arguments were passed.
            Global.GameData.Map.isLandingPage = true;
            base.SceneAwake(context, result, transition);
        }
    }
}
