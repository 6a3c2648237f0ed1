/*
 * Declares the scene's argument bag; its properties are plain setters with no checks, so
 * USpiritSlots stays null unless assigned.
 */
using System.Collections.Generic;
using Otogi.ApiClients;

namespace Otogi
{
    /// <summary>
    /// 精霊詳細シーン 開くときに見る精霊と、編成の精霊枠から来たならその枠を渡す(チェインスキル画面も同じものを受け取る)
    /// </summary>
    public class SpiritDetailScene : SceneBase
    {
        public class Arguments
        {
            //! 見る精霊
            public int USpiritId { get; set; }
            //! 編成の精霊枠 (枠から来たときだけ)
            public List<USpiritSlotViewModel> USpiritSlots { get; set; }
            //! 選んでいる枠(属性)
            public int Position { get; set; }
        }
    }
}
