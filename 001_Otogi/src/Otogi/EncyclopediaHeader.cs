/*
 * Sets up the shared out-game header for the encyclopedia screen and manages its sort button.
 * Awake puts sprites on the header's title and left-top button, makes that button move to the home
 * top scene with a fade, and makes the sort button open the sort window. UpdateSortWindow shows
 * the sort button only for Chara, Spirit and Equipment. OpenSortWindow shows the sort window with
 * the panel manager's current category.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    public class EncyclopediaHeader : MonoBehaviour
    {
        [SerializeField] private Button sortButton;
        [SerializeField] private Window sortWindow;

        [SerializeField] private Sprite LeftTopVButtonSprite;
        [SerializeField] private Sprite TitleSprite;

        [SerializeField] private GameObject[] sortWindows;

        private void Awake()
        {
            var outGameHeaderUtility = SingletonMonoBehaviour<OutGameHeader>.Instance;
            outGameHeaderUtility.SetLeftTopButtonView(string.Empty, LeftTopVButtonSprite);
            outGameHeaderUtility.OnLeftTopButtonClick()
                .Subscribe(_ =>
                {
                    SceneChanger.Instance.Next(
                        UnityConstants.UnitySceneNames.HomeTop,
                        transition: new FadeTransition(FadeTransition.Control.Auto));
                }).AddTo(this);
            outGameHeaderUtility.SetTitle(string.Empty, TitleSprite);

            sortButton.OnClickAsObservableWithEffect()
                .Subscribe(_ =>
                {
                    OpenSortWindow();
                }).AddTo(this);
        }

        public void UpdateSortWindow(EncyclopediaType encyclopediaType)
        {
            switch (encyclopediaType)
            {
                case EncyclopediaType.Chara:
                case EncyclopediaType.Spirit:
                case EncyclopediaType.Equipment:
                    sortButton.gameObject.SetActive(true);
                    break;
                default:
                    sortButton.gameObject.SetActive(false);
                    break;
            }
        }
        
        public void OpenSortWindow()
        {
            // The window's object is activated before Show, so Show runs on an active object even
            // when the window starts hidden.
            if (!sortWindow.gameObject.activeSelf)
            {
                sortWindow.gameObject.SetActive(true);
            }

            sortWindow.Show(new EncyclopediaSortWindow.Arguments(SingletonMonoBehaviour<EncyclopediaPanelManager>
                    .Instance
                    .CurrentEncyclopediaType));
        }
    }
}
