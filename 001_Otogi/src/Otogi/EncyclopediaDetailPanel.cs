/*
 * Shows the detail of one encyclopedia entry in one of two views. Character entries go to the
 * character view, and every other type goes to the spirit view; only the chosen view is activated
 * and initialized. ShowStandCharacter asks the scene navigation to show a standing character by
 * id, and the detail views call it back through the singleton instance.
 */
using System;
using UniRx;

namespace Otogi
{
    public class EncyclopediaDetailPanel : SingletonMonoBehaviour<EncyclopediaDetailPanel>
    {
        public Action<int> UpdateSpine { get; set; }

        [UnityEngine.SerializeField] private SceneConstNavigation sceneConstNavigation;
        [UnityEngine.SerializeField] private EncyclopediaDetailView encyclopediaDetailView;
        [UnityEngine.SerializeField] private EncyclopediaDetailView spiritDetailView;

        public void Show(EncyclopediaViewBase.EncyclopediaViewObject encyclopediaViewObject)
        {
            if (encyclopediaViewObject.EncyclopediaType == EncyclopediaType.Chara)
            {
                encyclopediaDetailView.gameObject.SetActive(true);
                spiritDetailView.gameObject.SetActive(false);
                encyclopediaDetailView.Initialize(encyclopediaViewObject);
            }
            else
            {
                encyclopediaDetailView.gameObject.SetActive(false);
                spiritDetailView.gameObject.SetActive(true);
                spiritDetailView.Initialize(encyclopediaViewObject);
            }
        }

        public void ShowStandCharacter(int id)
        {
            // Subscribe with no handler only starts the observable, and AddTo(this) disposes it
            // when this component is destroyed.
            sceneConstNavigation.ShowNavigationCharacter(id).Subscribe().AddTo(this);
        }
    }
}
