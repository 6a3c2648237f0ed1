/*
 * Scene that records whether the battle it returns from was won, reading the flag from an
 * Arguments context before running the base scene setup.
 */
namespace Otogi
{
    /// <summary>
    /// 学園のシーン 戦闘から戻るときに勝敗を受け取る
    /// </summary>
    public class Academy : SceneBase
    {
        public class Arguments
        {
            public bool IsBattleWin { get; set; }
        }

        public bool IsBattleWin { get; private set; }

        public override void SceneAwake(object context, object result, Transition transition)
        {
            // A null context or one of another type counts as a loss.
            IsBattleWin = context is Arguments args && args.IsBattleWin;
            base.SceneAwake(context, result, transition);
        }
    }
}
