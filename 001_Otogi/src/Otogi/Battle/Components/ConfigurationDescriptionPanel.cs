/*
 * Builds a two-tab panel that shows quest missions on one tab and the party's applied effects
 * (leader skills, spirit, food and human skills) on the other. Initialize skins the background,
 * scrollbars and tab buttons from the battle sprite manager. It opens the mission tab when there
 * is mission data and the effects tab otherwise, and fills only that tab's content. A merged click
 * stream from both tab buttons then hides both views through TabsOff, shows the chosen one and
 * fills it on demand. The two initialized flags make each content list build once, so switching
 * tabs again and again does not duplicate panels.
 */
using System;
using Lanvinex.BattleEngine.Models;
using Otogi.ApiClients;
using Otogi.Battle.Managements;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Otogi.Battle.Components
{
    public class ConfigurationDescriptionPanel : MonoBehaviour
    {
        /// <summary>
        /// Tags each click in the merged stream in Initialize with the tab button that raised it.
        /// </summary>
        private enum TabType { Mission, AppliedEffects }

        [SerializeField] private Button missionTab;
        [SerializeField] private Button appliedEffectsTab;
        [SerializeField] private GameObject missionView;
        [SerializeField] private GameObject appliedEffectsView;
        [SerializeField] private Transform missionContent;
        [SerializeField] private Transform appliedEffectsContent;
        [SerializeField] private Image background;
        [SerializeField] private Image missionScrollbar;
        [SerializeField] private Image missionScrollHandle;
        [SerializeField] private Image appliedEffectsScrollbar;
        [SerializeField] private Image appliedEffectsHandle;
        [SerializeField] private Text clearTabText;
        [SerializeField] private GameObject missionPanelPrefab;
        [SerializeField] private GameObject appliedEffectsPanelPrefab;

        /// <summary>
        /// Set once InitializeSkillContent has created its panels, so later calls return early
        /// until Initialize clears it again.
        /// </summary>
        private bool isAppliedEffectsDataInitialized;
        private bool isMissionDataInitialized;

        /// <summary>
        /// Must run before either content method, since it clears both flags. The active tab's
        /// button gets the SwitchButtonAuraRight sprite and the inactive one gets
        /// SwitchButtonAuraLeft, the same pairing the click handler uses.
        /// </summary>
        public void Initialize(QuestMissionViewModel[] questData, PartyEffectSkills skillData, BattleClientApi api)
        {
            // 初期化用のフラグを解除
            isAppliedEffectsDataInitialized = false;
            isMissionDataInitialized = false;
            background.sprite = api.BattleSpriteManager.GetSprite((int)PopBasic.BasicPop, BattleSpriteFileNames.Pop);
            background.type = Image.Type.Sliced;
            missionScrollbar.sprite = api.BattleSpriteManager.GetSprite((int)EtcType.MissionBarBackImage, BattleSpriteFileNames.Etc);
            missionScrollHandle.sprite = api.BattleSpriteManager.GetSprite((int)EtcType.MissionBarHandlerImage, BattleSpriteFileNames.Etc);
            appliedEffectsScrollbar.sprite = api.BattleSpriteManager.GetSprite((int)EtcType.MissionBarBackImage, BattleSpriteFileNames.Etc);
            appliedEffectsHandle.sprite = api.BattleSpriteManager.GetSprite((int)EtcType.MissionBarHandlerImage, BattleSpriteFileNames.Etc);
            // A null or empty mission array opens on the effects tab. For example, questData of
            // length 0 shows appliedEffectsView and builds only the skill panels, and mission
            // content waits for a click on the mission tab.
            if (questData == null || questData.Length == 0)
            {
                missionTab.GetComponent<Image>().sprite = api.BattleSpriteManager.GetSprite((int)PopBasic.SwitchButtonAuraLeft, BattleSpriteFileNames.Pop);
                appliedEffectsTab.GetComponent<Image>().sprite = api.BattleSpriteManager.GetSprite((int)PopBasic.SwitchButtonAuraRight, BattleSpriteFileNames.Pop);
                appliedEffectsView.SetActive(true);
                InitializeSkillContent(skillData, api);
            }
            else
            {
                missionTab.GetComponent<Image>().sprite = api.BattleSpriteManager.GetSprite((int)PopBasic.SwitchButtonAuraRight, BattleSpriteFileNames.Pop);
                appliedEffectsTab.GetComponent<Image>().sprite = api.BattleSpriteManager.GetSprite((int)PopBasic.SwitchButtonAuraLeft, BattleSpriteFileNames.Pop);
                missionView.SetActive(true);
                InitializeMissionContent(questData, api);
            }

            // Sliced draws the tab sprites as nine-slice images, so they stretch to the button
            // size while their borders keep their shape.
            missionTab.GetComponent<Image>().type = Image.Type.Sliced;
            appliedEffectsTab.GetComponent<Image>().type = Image.Type.Sliced;

            // Both buttons feed one stream tagged with TabType, so a single handler switches tabs.
            // AddTo disposes the subscription when this component's GameObject is destroyed.
            Observable.Merge(
                    missionTab.OnClickAsObservable().Select(_ => TabType.Mission),
                    appliedEffectsTab.OnClickAsObservable().Select(_ => TabType.AppliedEffects)
                )
                .Subscribe(tabType =>
                    {
                        // Resets both views and both tab sprites first, so each case below only
                        // has to turn its own tab on.
                        TabsOff(api.BattleSpriteManager);
                        switch (tabType)
                        {
                            case TabType.Mission:
                                missionView.SetActive(true);
                                missionTab.GetComponent<Image>().sprite = api.BattleSpriteManager.GetSprite((int)PopBasic.SwitchButtonAuraRight, BattleSpriteFileNames.Pop);
                                // Resets the scrollbar to value 1 every time the tab is opened,
                                // even though the list itself is built only once.
                                missionScrollbar.GetComponent<Scrollbar>().value = 1;
                                // Builds the list only on the first visit. Later visits return
                                // early on isMissionDataInitialized.
                                InitializeMissionContent(questData, api);
                                break;
                            case TabType.AppliedEffects:
                                appliedEffectsView.SetActive(true); 
                                appliedEffectsTab.GetComponent<Image>().sprite = api.BattleSpriteManager.GetSprite((int)PopBasic.SwitchButtonAuraRight, BattleSpriteFileNames.Pop);
                                appliedEffectsScrollbar.GetComponent<Scrollbar>().value = 1;
                                InitializeSkillContent(skillData, api);
                                break;
                        }
                    })
                .AddTo(this);
        }

        /// <summary>
        /// Instantiates one MissionPanel prefab per mission under missionContent. With null or
        /// empty data it writes a fixed message to clearTabText instead. It marks itself
        /// initialized in both cases, so the message is not rewritten on later calls.
        /// </summary>
        public void InitializeMissionContent(QuestMissionViewModel[] data, BattleClientApi api)
        {
            // 初期化済みの場合は処理をしない
            if (isMissionDataInitialized)
            {
                return;
            }

            if (data == null || data.Length == 0)
            {
                clearTabText.text = "任務不存在";
            }
            else
            {
                foreach (var d in data)
                {
                    GameObject panel = Instantiate(missionPanelPrefab, missionContent);
                    panel.GetComponent<MissionPanel>().Initialize(d, api);
                    panel.transform.localScale = new Vector3(1f, 1f, 1f);
                }
            }

            // コンテンツの初期化済みとする
            isMissionDataInitialized = true;
        }

        /// <summary>
        /// Adds one AppliedEffectsPanel per present effect in a fixed order: right leader, left
        /// leader, spirit, food, then each human skill. Null slots are skipped, so data with only
        /// Food and two HumanSkills yields three panels. Null data returns without setting the
        /// flag, so a later call that has data can still build the list.
        /// </summary>
        public void InitializeSkillContent(PartyEffectSkills data, BattleClientApi api)
        {
            // 初期化済み、もしくは、データがnullの場合は処理をしない
            if (isAppliedEffectsDataInitialized || data == null)
            {
                return;
            }

            if (data.RightPartyLeaderSkill != null)
            {
                GameObject panel = Instantiate(appliedEffectsPanelPrefab, appliedEffectsContent);
                panel.GetComponent<AppliedEffectsPanel>().Initialize(data.RightPartyLeaderSkill, AppliedEffectsPanel.EffectType.RightLeader, api);
                panel.transform.localScale = new Vector3(1f, 1f, 1f);
            }

            if (data.LeftPartyLeaderSkill != null)
            {
                GameObject panel = Instantiate(appliedEffectsPanelPrefab, appliedEffectsContent);
                panel.GetComponent<AppliedEffectsPanel>().Initialize(data.LeftPartyLeaderSkill, AppliedEffectsPanel.EffectType.LeftLeader, api);
                panel.transform.localScale = new Vector3(1f, 1f, 1f);
            }

            if (data.Spirit != null)
            {
                GameObject panel = Instantiate(appliedEffectsPanelPrefab, appliedEffectsContent);
                panel.GetComponent<AppliedEffectsPanel>().Initialize(data.Spirit, AppliedEffectsPanel.EffectType.Spirit, api);
                panel.transform.localScale = new Vector3(1f, 1f, 1f);
            }

            if (data.Food != null)
            {
                GameObject panel = Instantiate(appliedEffectsPanelPrefab, appliedEffectsContent);
                panel.GetComponent<AppliedEffectsPanel>().Initialize(data.Food, AppliedEffectsPanel.EffectType.Food, api);
                panel.transform.localScale = new Vector3(1f, 1f, 1f);
            }

            if (data.HumanSkills != null)
            {
                // Each human skill gets its own panel, unlike the single-slot effects above.
                foreach (var skill in data.HumanSkills)
                {
                    GameObject panel = Instantiate(appliedEffectsPanelPrefab, appliedEffectsContent);
                    panel.GetComponent<AppliedEffectsPanel>().Initialize(skill, AppliedEffectsPanel.EffectType.Human, api);
                    panel.transform.localScale = new Vector3(1f, 1f, 1f);
                }
            }

            // コンテンツの初期化済みとする
            isAppliedEffectsDataInitialized = true;
        }

        /// <summary>
        /// Hides both views and gives both tab buttons the inactive sprite. The caller then
        /// activates the chosen tab.
        /// </summary>
        private void TabsOff(Otogi.Battle.Managements.BattleSpriteManager spriteManager)
        {
            missionView.SetActive(false);
            appliedEffectsView.SetActive(false);
            appliedEffectsTab.GetComponent<Image>().sprite = spriteManager.GetSprite((int)PopBasic.SwitchButtonAuraLeft, BattleSpriteFileNames.Pop);
            missionTab.GetComponent<Image>().sprite = spriteManager.GetSprite((int)PopBasic.SwitchButtonAuraLeft, BattleSpriteFileNames.Pop);
        }
    }
}
