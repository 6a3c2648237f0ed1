/*
 * Base class for the organization pages. Awake finds the scene, so subclasses that override Awake
 * must call base.Awake before they use OrganizationScene.
 */
namespace Otogi
{
    using UnityEngine;

    /// <summary>
    /// 編成画面ページのベースクラス
    /// </summary>
    public class OrganizationPageBase : MonoBehaviour
    {
        /// <summary>
        /// 編成画面シーン
        /// </summary>
        protected OrganizationScene OrganizationScene { get; private set; }

        protected virtual void Awake()
        {
            this.OrganizationScene = FindObjectOfType<OrganizationScene>();
        }

        public virtual void OnHomeButtonClick()
        {
            this.OrganizationScene.OnHomeButtonClickedDefault();
        }
    }
}
