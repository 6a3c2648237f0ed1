/*
 * The scene reads this static type, which persists across scene loads, to choose its list.
 */
using Otogi.ApiClients;

namespace Otogi
{
    /// <summary>
    /// モンスター一覧シーン どの種類(所持モンスター・精霊)の一覧を開くかを、開く画面が選んでおく
    /// </summary>
    public class MonsterListScene : SceneBase
    {
        /// <summary>
        /// Defaults to the user's monsters.
        /// </summary>
        public static ItemType SelectedType = ItemType.UMonster;
    }
}
