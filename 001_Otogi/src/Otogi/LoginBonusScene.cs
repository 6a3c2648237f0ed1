/*
 * Login bonus scene that receives the granted bonuses and the transition to use when moving on.
 */
using System.Collections.Generic;
using Otogi.ApiClients;

namespace Otogi
{
    /// <summary>
    /// ログインボーナスのシーン 受け取ったログインボーナスと、次へ進むときのトランジションを受け取る
    /// </summary>
    public class LoginBonusScene : SceneBase
    {
        public class Arguments
        {
            public List<LoginBonusViewModel> LoginBonuses { get; private set; }
            public Transition Transition { get; private set; }

            public Arguments(List<LoginBonusViewModel> loginBonuses, Transition transition)
            {
                LoginBonuses = loginBonuses;
                Transition = transition;
            }
        }

        public Arguments Args { get; private set; }

        public override void SceneAwake(object context, object result, Transition transition)
        {
            // The cast gives null when the context is some other type. Args is set before the base
            // method runs.
            Args = context as Arguments;
            base.SceneAwake(context, result, transition);
        }
    }
}
