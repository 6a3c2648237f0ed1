/*
 * Drives the encyclopedia footer. Tab buttons pick the category, the detail button opens the
 * selected entry's detail, and the back button either leaves detail mode or goes to the previous
 * scene. All three share state through the panel manager singleton's CurrentEncyclopediaType and
 * EncyclopediaViewObject. Every change is reported through Callback, which is invoked directly and
 * so must be set before any click. Update keeps the detail button enabled only while an entry is
 * selected.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    public class EncyclopediaFooter : MonoBehaviour
    {
        [SerializeField] private Button backButton;
        [SerializeField] private Button detailButton;
        [SerializeField] private EncyclopediaButton[] encyclopediaButtons;

        public Action<EncyclopediaType> Callback { private get; set; }

        /// <summary>
        /// Category that was current when detail mode was entered, read by the back button to
        /// return to it.
        /// </summary>
        private EncyclopediaType lastEncyclopediaType;

        [Serializable]
        private class EncyclopediaButton
        {
            [SerializeField] private Button button;
            [SerializeField] private Image spriteImage;
            [SerializeField] private Sprite onSrprite;
            [SerializeField] private Sprite offSprite;
            [SerializeField] private EncyclopediaType encyclopediaType;

            public EncyclopediaType EncyclopediaType => encyclopediaType;

            public void SwitchOnOff(bool isOn)
            {
                if (isOn)
                {
                    spriteImage.sprite = onSrprite;
                }
                else
                {
                    spriteImage.sprite = offSprite;
                }
            }

            public IObservable<UniRx.Unit> OnClickAsObservable()
            {
                return button.OnClickAsObservableWithEffect();
            }

            /// <summary>
            /// Removes listeners added at runtime to this button's onClick before the footer
            /// subscribes its own handler.
            /// </summary>
            public void RemoveAllListeners()
            {
                button.onClick.RemoveAllListeners();
            }
        }

        private void Awake()
        {
            var manager = SingletonMonoBehaviour<EncyclopediaPanelManager>.Instance;

            backButton.OnClickAsObservableWithEffect().Subscribe(_ =>
            {
               // In detail mode, back closes the detail of the saved category, reports it and
               // makes it current again instead of leaving the scene.
               if (manager.CurrentEncyclopediaType.Equals(EncyclopediaType.Detail))
               {
                   manager.CloseDetail(lastEncyclopediaType);
                   Callback.Invoke(lastEncyclopediaType);
                   manager.CurrentEncyclopediaType = lastEncyclopediaType;
                   return;
               }                

                // Outside detail mode, back returns to the previous scene with a fade.
                SceneChanger.Instance.Prev(transition: new FadeTransition(FadeTransition.Control.Auto));
            }).AddTo(this);

            foreach (var tab in encyclopediaButtons)
            {
                // Initial state: only tabs of type Chara show their on sprite.
                tab.SwitchOnOff(tab.EncyclopediaType.Equals(EncyclopediaType.Chara));
                tab.RemoveAllListeners();
                tab.OnClickAsObservable().Subscribe(_ =>
                {
                    // Each tab whose type equals the clicked tab's type shows its on sprite, and
                    // the rest show off.
                    foreach (var b in encyclopediaButtons)
                    {
                        b.SwitchOnOff(b.EncyclopediaType.Equals(tab.EncyclopediaType));
                    }

                    // Only the Chara and Spirit categories have a detail view, so other tabs hide
                    // the detail button.
                    switch (tab.EncyclopediaType)
                    {
                        case EncyclopediaType.Chara:
                        case EncyclopediaType.Spirit:
                            detailButton.gameObject.SetActive(true);
                            break;
                        default:
                            detailButton.gameObject.SetActive(false);
                            break;
                    }

                    // Switching tabs clears the selected entry, which disables the detail button
                    // on the next Update.
                    manager.EncyclopediaViewObject = null;
                    manager.CurrentEncyclopediaType = tab.EncyclopediaType;
                    manager.UpdatePanel(tab.EncyclopediaType);
                    Callback.Invoke(tab.EncyclopediaType);
                }).AddTo(this);
            }

            detailButton.onClick.RemoveAllListeners();
            detailButton.OnClickAsObservableWithEffect().Subscribe(_ =>
            {
                // A repeat click in detail mode is ignored, so lastEncyclopediaType keeps the
                // category to return to rather than becoming Detail.
                if (manager.CurrentEncyclopediaType.Equals(EncyclopediaType.Detail))
                    return;
                
                lastEncyclopediaType = manager.CurrentEncyclopediaType;
                manager.CurrentEncyclopediaType = EncyclopediaType.Detail;
                manager.UpdatePanel(EncyclopediaType.Detail);
                Callback.Invoke(EncyclopediaType.Detail);
            }).AddTo(this);
        }

        private void Update()
        {
            var viewObject = SingletonMonoBehaviour<EncyclopediaPanelManager>.Instance.EncyclopediaViewObject;
            // Checked every frame. The button stays visible but stops reacting while no entry is
            // selected.
            detailButton.enabled = viewObject != null;
        }
    }
}
