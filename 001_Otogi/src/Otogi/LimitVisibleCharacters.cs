using UnityEngine;

namespace Otogi
{
    /// <summary>
    /// 同じオブジェクトのTextの先頭から何文字までを見せるか (メッセージの一文字ずつの表示に使う)
    /// 見せない文字は描画の時に消える 描画しないスタンドインの上では数を持つだけ
    /// </summary>
    public class LimitVisibleCharacters : MonoBehaviour
    {
        public int visibleCharacterCount;
    }
}
