using UniRx;

namespace Otogi
{
    /// <summary>
    /// 塔のシーン 戦闘から戻るときは塔のIDと勝敗を受け取る
    /// </summary>
    public class TowerScene : SceneBase
    {
        /// <summary>塔の種類 コスモスの塔は報酬や表示が他と異なる</summary>
        public enum TowerTypes
        {
            Tower,
            CosmosTower,
        }

        /// <summary>塔から出撃するときに戦闘へ渡し、戦闘から戻るときに受け取る情報</summary>
        public class TowerSceneContext
        {
            public TowerTypes TowerType { get; set; }
        }

        public class Arguments
        {
            public int TowerId { get; set; }
            public bool IsAfterBattle { get; set; }
            public bool IsBattleWin { get; set; }
            public object SceneContext { get; set; }
        }

        public Arguments SceneArguments { get; private set; }

        public override void SceneAwake(object context, object result, Transition transition)
        {
            SceneArguments = context as Arguments ?? new Arguments { TowerId = Global.GameData.Map.towerId };
            Global.GameData.Map.towerId = SceneArguments.TowerId;
            base.SceneAwake(context, result, transition);
        }
    }
}
