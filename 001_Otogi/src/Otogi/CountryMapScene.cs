using UniRx;

namespace Otogi
{
    /// <summary>
    /// 国(ワールド)のマップのシーン 開いたワールドはGlobal.GameData.Mapに覚え、戦闘から戻るときに同じワールドを開き直す
    /// </summary>
    public class CountryMapScene : SceneBase
    {
        public class Arguments
        {
            public int WorldID { get; set; }
            public int NormalWorldID { get; set; }
            public int HardWorldId { get; set; }
            public Constant.WorldCategories Category { get; set; }
            public bool IsLandingPage { get; set; }
            public EventTypes Event { get; set; }
            public string BackgroundMusicNormal { get; set; }
            public string BackgroundMusicHard { get; set; }
        }

        public override void SceneAwake(object context, object result, Transition transition)
        {
            if (context is Arguments args)
            {
                Global.GameData.Map.worldID = args.WorldID;
                Global.GameData.Map.normalWorldID = args.NormalWorldID;
                Global.GameData.Map.hardWorldID = args.HardWorldId;
                Global.GameData.Map.category = args.Category;
                Global.GameData.Map.isLandingPage = args.IsLandingPage;
                Global.GameData.Map.eventType = args.Event;
                Global.GameData.Map.BackgroundMusicNormal = args.BackgroundMusicNormal;
                Global.GameData.Map.BackgroundMusicHard = args.BackgroundMusicHard;
            }
            base.SceneAwake(context, result, transition);
        }
    }
}
