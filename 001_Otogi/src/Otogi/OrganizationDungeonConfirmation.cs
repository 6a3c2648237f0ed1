/*
 * Shows a confirmation window for a party preset slot, in one of two modes: saving the current
 * party into the slot through a naming dialog, or loading the slot's party through the API.
 * ShowConfirmationParty fills the title, leader skill text, caution text and monster slots, and
 * stores closures in fields. The buttons wired in Awake run those closures, so
 * ShowConfirmationParty must be called before a result or rename button press. Closing always goes
 * through confirmationCloseAction, which lets the close animation finish before it calls Close and
 * an optional callback.
 */
using Otogi.ApiClients;
using Otogi.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    public class OrganizationDungeonConfirmation : Window
    {
        [SerializeField]
        private OrganizationPresetMonsterData[] monsterData;
        [SerializeField]
        private Button closeButton;
        [SerializeField]
        private Button resultButton;
        [SerializeField]
        private Button renameButton;
        [SerializeField]
        private Animation anim;


        [SerializeField]
        private Text leaderSkillText;
        [SerializeField]
        private Text cautionText;
        [SerializeField]
        private Text titleText;

        /// <summary>
        /// 結果Action
        /// </summary>
        private Action resultAction;
        /// <summary>
        /// Set only in load mode; opens a name-only rename dialog whose callback rewrites the title
        /// text.
        /// </summary>
        private Action confirmationRenameAction;
        /// <summary>
        /// Field, not the method parameter of the same name; the close button runs it before
        /// closing, so the title as currently shown is reported with the slot position.
        /// </summary>
        private Action configRenameAction;
        /// <summary>
        /// Plays the close animation, then closes the window and runs the given callback, which may
        /// be null.
        /// </summary>
        private Action<Action> confirmationCloseAction;

        /// <summary>
        /// Snapshot of the preset's members used to fill the monster slots and find the leader.
        /// </summary>
        List<UPartyViewModel> uParties;

        private void Awake()
        {
            confirmationCloseAction = callBack =>
            {
                anim.Play("DialogClose");
                // Waits one frame after Play so that anim.isPlaying has become true; checking at
                // once could see the animation as not yet playing and close before it runs.
                Observable.NextFrame().Subscribe(_ =>
                {
                    // Take(1) ends the per-frame check after the first frame in which the
                    // animation has stopped, so Close runs exactly once per close request.
                    this.UpdateAsObservable().Where(__ => !anim.isPlaying).Take(1).Subscribe(__ =>
                    {
                        Close();
                        if (callBack != null)
                            callBack();
                    }).AddTo(this);
                }).AddTo(this);
            };

            closeButton.OnClickAsObservableWithEffect().Subscribe(_ =>
            {
                // Reports the possibly renamed title before the window closes; the close runs with
                // a null callback, so closeAction is not invoked here.
                if (configRenameAction != null)
                    configRenameAction();
                confirmationCloseAction(null);
            }).AddTo(this);
            resultButton.OnClickAsObservableWithEffect().Subscribe(_ => resultAction()).AddTo(this);
            renameButton.OnClickAsObservableWithEffect().Subscribe(_=> confirmationRenameAction()).AddTo(this);
        }


        public void ShowConfirmationParty(UPartyCategoryViewModel uParty,
            UPartyCategoryViewModel presetParty, int position, string partyName, bool isSave,
            System.Action<UPartyCategoryViewModel> updateParty, System.Action closeAction,Action<int, string> configRenameAction)
        {
            // Save mode: the rename button is hidden because the naming dialog opened by the
            // result button covers naming.
            if (isSave)
            {
                renameButton.gameObject.SetActive(false);
                var dialogArg = new OrganizationNameDialog.Arguments("確認","確定要將編組命名為下述名稱嗎？",
                partyName,uParty.Id,position,OrganizationNameDialog.SaveType.All,null);

                // An empty or missing preset has nothing to overwrite, so the naming dialog opens
                // straight away and this window is never shown.
                if (presetParty == null || presetParty.UParties.Count == 0)
                {
                    Dialog.Show<OrganizationNameDialog>(dialogArg);
                    closeAction();
                    return;
                }


                Show();
                // Copied to a list so the slot loop and the leader lookup both read the same
                // snapshot.
                uParties = presetParty.UParties.ToList();

                // With no name the slot number is shown 1-based, e.g. position 0 gives "保存1".
                if (partyName.Equals(string.Empty))
                    titleText.text = string.Format("保存{0}", position + 1);
                else
                    titleText.text = partyName;

                // First throws if no member has IsLeader set, so a preset must contain a leader.
                leaderSkillText.text =
                    uParties.Where(up => up.IsLeader).First().UMonster.MMonster.MLeaderSkill.Description;

                cautionText.text = "要覆蓋過去的編組保存嗎？";
                // All slots are hidden first so slots without a member stay hidden after a
                // previous call filled them.
                foreach (var monster in monsterData)
                {
                    monster.gameObject.SetActive(false);
                }
                foreach (var item in uParties)
                {
                    // Member positions are 1-based, e.g. Position 1 fills monsterData[0]; a
                    // position beyond the array length throws.
                    var i = item.Position - 1;
                    monsterData[i].ShowMonsterData(item.UMonster);
                    monsterData[i].gameObject.SetActive(true);
                }
                
                // Opens the naming dialog, then closes this window and runs closeAction once the
                // animation ends.
                resultAction = () =>
                {
                    Dialog.Show<OrganizationNameDialog>(dialogArg);
                    confirmationCloseAction(closeAction);
                };
            }
            else
            {
                
                
                Show();
                renameButton.gameObject.SetActive(true);
                // No null check here, unlike save mode, so presetParty must be non-null and have
                // members in load mode.
                uParties = presetParty.UParties.ToList();

                if (partyName.Equals(string.Empty))
                    titleText.text = string.Format("保存{0}", position + 1);
                else
                    titleText.text = partyName;

                leaderSkillText.text =
                    uParties.Where(up => up.IsLeader).First().UMonster.MMonster.MLeaderSkill.Description;

                cautionText.text = "要叫出過去的編組保存嗎？";
                foreach (var monster in monsterData)
                {
                    monster.gameObject.SetActive(false);
                }
                foreach (var item in uParties)
                {
                    var i = item.Position - 1;
                    monsterData[i].ShowMonsterData(item.UMonster);
                    monsterData[i].gameObject.SetActive(true);
                }

                resultAction = () =>
                {
                    // Asks the server to load the preset at presetParty.Position into the party
                    // uParty.Id; the response is handled on the main thread because it updates UI.
                    OtogiApiClientCreator.Instance
                    .GetApiClient<UPartyCategoriesClient>()
                    .PostLoadPartyCategoryPresetAsync(uParty.Id, presetParty.Position)
                    .ToObservable()
                    .ObserveOnMainThread()
                    .Subscribe(response2 =>
                    {
                        confirmationCloseAction(closeAction);
                        // The loaded party from the response is passed back to the caller after
                        // the close has been started.
                        updateParty(response2.Result);
                        Dialog.Show<OKDialog>(new OKDialog.Arguments("已叫出編組。",null));
                    }).AddTo(this);
                };
                
                confirmationRenameAction = () =>
                {
                    // 重置命名結果
                    Action<string> renameAction = name =>
                    {
                        titleText.text = name;
                    };
                    Dialog.Show<OrganizationNameDialog>(new OrganizationNameDialog.Arguments("確認",
                                "確定要將編組命名為下列名稱嗎？",
                                partyName, uParty.Id, position, OrganizationNameDialog.SaveType.NameOnly, renameAction));
                };

                // Captures position and reads titleText when run, so a rename made through
                // confirmationRenameAction is what gets reported.
                this.configRenameAction  = () =>
                {
                    configRenameAction(position, titleText.text);
                };

            }         
        }
    }
}
