/*
 * Shows a window for filling one party with members, either from a saved twelve-slot preset or by
 * automatic selection per attribute, and reports the resulting party to the caller.
 * ShowOrganizationTwelveConfig opens the window, fetches the preset summaries, and then wires each
 * slot's Memory and Call buttons and each attribute's Auto button. Slot clicks fetch the full
 * preset and hand it to the confirmation panel together with the shared onComplete, closeAction
 * and renameAction callbacks. The result reaches the caller through a subject that emits one value
 * and then completes. Request subscriptions are tied to autoDisposable, and each button's Lock
 * flag blocks a second request while one is pending.
 */
using System;
using System.Linq;
using static Constant;
using Otogi.ApiClients;
using TMPro;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using Attribute = Constant.Attribute;

namespace Otogi
{
    public class OrganizationTwelveSceneConfig : AnimationWindow
    {
        /// <summary>
        /// Each entry is one preset slot, matched to a server preset by comparing its Order with
        /// the preset's Position.
        /// </summary>
        [SerializeField] private MemoryButtonData[] memoryButtonData;
        [SerializeField] private AttributeButtonData[] attributeButtonData;
        [SerializeField] private OrganizationTwelveConfirmation confirmation;
        [SerializeField] private Button closeButton;
        [SerializeField] private Animation anim;
        [SerializeField] private ScrollRect scrollRect;
        private Action closeAction;
        /// <summary>
        /// Shared with the confirmation panel so it can update a slot's label after a rename.
        /// </summary>
        private Action<int, string> renameAction;

        private void Awake()
        {
            closeAction = () =>
            {
                // Waits one frame and then for the first frame with no animation playing, so Close
                // never cuts an animation short; Take(1) closes exactly once.
                Observable.NextFrame().Subscribe(__ =>
                    this.UpdateAsObservable().Where(___ => !anim.isPlaying)
                        .Take(1).Subscribe(____ => Close()).AddTo(this)).AddTo(this);
            };
            closeButton.OnClickAsObservableWithEffect()
                .Subscribe(_ =>
                {
                    closeAction();
                }).AddTo(this);
            renameAction = (position, name) =>
            {
                // The position is used directly as an array index, so memoryButtonData must be
                // ordered by preset position.
                memoryButtonData[position].Name.text = name;
            };
        }

        /// <summary>
        /// The returned observable emits only when onComplete runs. Closing with the close button
        /// alone never calls it, so the caller gets no value in that case.
        /// </summary>
        public IObservable<UPartyCategoryViewModel> ShowOrganizationTwelveConfig(UPartyCategoryViewModel uParty)
        {
            // The window opens at once, and the buttons are wired later when the summary request
            // answers on the main thread.
            Show(null);
            var resultSubject = new Subject<UPartyCategoryViewModel>();
            // Emits the party and completes, so the caller's subscription ends after the first
            // result.
            Action<UPartyCategoryViewModel> onComplete = result =>
            {
                resultSubject.OnNext(result);
                resultSubject.OnCompleted();
            };
            OtogiApiClientCreator.Instance.GetApiClient<UPartyCategoriesClient>()
                .GetTwelvePartyCategoryPresetsAsync().ToObservable().ObserveOnMainThread()
                .Subscribe(response =>
                {
                    var presets = response.Result;
                    foreach (var memory in memoryButtonData)
                    {
                        // Removes the listeners left from an earlier showing, so one click does
                        // not also fire handlers bound to an older party.
                        memory.Memory.onClick.RemoveAllListeners();
                        memory.Call.onClick.RemoveAllListeners();
                        var presetSummary = presets
                            .Where(ps => ps.Position == memory.Order)
                            .FirstOrDefault();
                        // An empty name gets a numbered default label that is one above the
                        // position, so Position 0 shows as 1.
                        if (presetSummary.Name.Equals(string.Empty))
                        {
                            memory.Name.text = $"保存{presetSummary.Position + 1}";
                        }
                        else
                        {
                            memory.Name.text = presetSummary.Name;
                        }

                        memory.Memory.OnClickAsObservableWithEffect()
                            .Subscribe(_ =>
                            {
                                if (memory.Lock)
                                {
                                    return;
                                }

                                // Set before the request and cleared in its response, so repeated
                                // clicks while it is loading are ignored.
                                memory.Lock = true;
                                OtogiApiClientCreator.Instance.GetApiClient<UPartyCategoriesClient>()
                                    .GetTwelvePartyCategoryPresetAsync(presetSummary.Position)
                                    .ToObservable()
                                    .ObserveOnMainThread()
                                    .Subscribe(presetResponse =>
                                    {
                                        memory.Lock = false;
                                        // The Memory path passes true here and the Call path
                                        // passes false. All other arguments are the same.
                                        confirmation.ShowConfirmationParty(uParty, presetResponse.Result,
                                            presetSummary.Position,
                                            memory.Name.text, true, onComplete,
                                            closeAction, renameAction);
                                    }).AddTo(autoDisposable);
                            }).AddTo(autoDisposable);
                        // Slots with no saved preset get a gray Call button (0.35 per channel),
                        // and only slots with a saved preset get a Call handler.
                        memory.Call.GetComponent<Image>().color = presetSummary.Exist ? Color.white : new Color(0.35f, 0.35f,0.35f);
                        if (presetSummary.Exist)
                        {
                            memory.Call.OnClickAsObservableWithEffect()
                                .Subscribe(_ =>
                                {
                                    if (memory.Lock)
                                    {
                                        return;
                                    }

                                    // Shares the slot's Lock with the Memory button, so only one
                                    // preset fetch per slot runs at a time.
                                    memory.Lock = true;
                                    OtogiApiClientCreator.Instance.GetApiClient<UPartyCategoriesClient>()
                                        .GetTwelvePartyCategoryPresetAsync(presetSummary.Position)
                                        .ToObservable()
                                        .ObserveOnMainThread()
                                        .Subscribe(presetResponse =>
                                        {
                                            memory.Lock = false;
                                            confirmation.ShowConfirmationParty(uParty, presetResponse.Result,
                                                presetSummary.Position,
                                                memory.Name.text,
                                                false,
                                                onComplete, closeAction, renameAction);
                                        }).AddTo(autoDisposable);
                                })
                                .AddTo(autoDisposable);
                        }
                    }

                    // Auto buttons skip the confirmation panel and send the attribute straight to
                    // the server for this party's position.
                    foreach (var attribute in attributeButtonData)
                    {
                        attribute.Auto.onClick.RemoveAllListeners();
                        attribute.Auto.OnClickAsObservableWithEffect()
                            .Subscribe(_ =>
                                {
                                    if (attribute.Lock)
                                    {
                                        return;
                                    }

                                    attribute.Lock = true;
                                    OtogiApiClientCreator.Instance.GetApiClient<UPartyCategoriesClient>()
                                        .PostUPartyAutoSettingAsync(uParty.Position, attribute.Attribute)
                                        .ToObservable()
                                        .ObserveOnMainThread()
                                        .Subscribe(autoSettingResponse =>
                                        {
                                            attribute.Lock = false;
                                            // The server's party is emitted before closing, so the
                                            // caller has the result by the time the close begins.
                                            onComplete(autoSettingResponse.Result);
                                            closeAction();
                                            // The notice appears after both the result and the
                                            // close request.
                                            Dialog.Show<OKDialog>(new OKDialog.Arguments("已自動編組。", null));
                                        }).AddTo(autoDisposable);
                                }
                            ).AddTo(autoDisposable);
                    }
                }).AddTo(autoDisposable);
            return resultSubject.AsObservable();
        }

        protected override void WindowStart()
        {
            // Scrolls the list back to the start each time the window opens.
            scrollRect.content.anchoredPosition = new Vector2(0,0);
        }

        [Serializable]
        private class AttributeButtonData
        {
            public bool Lock;
            public Button Auto;
            /// <summary>
            /// Sent as the selection attribute for automatic party building. It stays None unless
            /// set in the inspector.
            /// </summary>
            public Attribute Attribute = Attribute.None;
        }

        [Serializable]
        private class MemoryButtonData
        {
            public bool Lock;
            public Button Memory;
            public Button Call;
            public Text Name;
            /// <summary>
            /// Compared with a preset's Position. It defaults to 1 unless the inspector sets
            /// another value.
            /// </summary>
            public int Order = 1;
        }
    }
}
