/*
 * Scene root for a raid event. When woken, it takes the event id from its arguments. If the
 * context is null or of another type, it keeps whatever id it already had.
 */
namespace Otogi
{
    /// <summary>
    /// レイドイベントのシーン 戦闘から戻るときは同じイベントを開き直す
    /// </summary>
    public class RaidEventScene : SceneBase
    {
        public class Arguments
        {
            public int EventId;
        }

        public int EventId { get; private set; }

        public override void SceneAwake(object context, object result, Transition transition)
        {
            if (context is Arguments args)
            {
                EventId = args.EventId;
            }
            base.SceneAwake(context, result, transition);
        }
    }
}
