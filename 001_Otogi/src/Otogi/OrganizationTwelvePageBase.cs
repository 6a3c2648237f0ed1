/*
 * Base for the page components: Awake looks up the scene object, so subclasses that override Awake
 * call base.Awake before they use OrganizationTwelveScene.
 */
using UnityEngine;
using UniRx;

namespace Otogi
{
    public class OrganizationTwelvePageBase : MonoBehaviour
    {
        protected OrganizationTwelveScene OrganizationTwelveScene { get; private set; }

        protected virtual void Awake()
        {
            OrganizationTwelveScene = FindObjectOfType<OrganizationTwelveScene>();
        }

        virtual public void OnHomeButtonClick()
        {
            // Unless a subclass overrides this, home handling goes to the scene's default.
            OrganizationTwelveScene.OnHomeButtonClickedDefault();
        }
    }
}
