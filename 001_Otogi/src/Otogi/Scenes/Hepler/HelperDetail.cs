/*
 * Fills title and body from one table entry and then activates itself; nothing here hides it
 * again, so the caller handles closing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Scenes.Hepler
{
    /// <summary>
    /// ヘルプの本文 表で選んだ項目の見出しと本文を表示する
    /// </summary>
    public class HelperDetail : MonoBehaviour
    {
        [SerializeField] private Text title;
        [SerializeField] private Text body;

        public void SetContent(HelperScene.HelperModel.TableData tableData)
        {
            title.text = tableData.Title;
            body.text = tableData.Body;
            gameObject.SetActive(true);
        }
    }
}
