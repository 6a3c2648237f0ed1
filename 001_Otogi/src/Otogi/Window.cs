using UniRx;
using UnityEngine;

namespace Otogi
{
    /// <summary>
    /// 画面の上に開くウィンドウの基底 シーンに置かれたまま閉じていて、Showで開きCloseで閉じる
    /// </summary>
    public class Window : MonoBehaviour
    {
        /// <summary>
        /// ウィンドウを開くときに渡す情報 各ウィンドウが派生させる
        /// </summary>
        public class Arguments
        {
        }

        //! 開いている間の購読 閉じると破棄する
        protected CompositeDisposable autoDisposable = new CompositeDisposable();

        public virtual void Show(Arguments args = null)
        {
            autoDisposable.Clear();
            gameObject.SetActive(true);
            transform.SetAsLastSibling();
        }

        public virtual void Close()
        {
            autoDisposable.Clear();
            gameObject.SetActive(false);
        }

        protected virtual void OnDestroy()
        {
            autoDisposable.Dispose();
        }
    }
}
