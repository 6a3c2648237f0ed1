/*
 * Lets the player raise one skill's level by using up other copies of the same skill. Initialize
 * shows the base skill and loads all of the player's skills from USkillsClient. As materials it
 * keeps only those with the same MSkillId that are not the base itself, not equipped and not
 * native. Each material is a toggle that adds or removes its id in selectedIds and updates
 * Enhanceable. Enter sends the selected ids, writes the new level from the response into the base
 * skill and runs Initialize again, which reloads the materials from the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Otogi;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Albevio
{
    /// <summary>
    /// スキル強化 強化するスキルに、同じスキルで装備していないものを素材として選んで合成する
    /// </summary>
    public class SkillEnhancePanel : MonoBehaviour
    {
        [SerializeField] private ItemIcon baseSkillIcon;
        [SerializeField] private Text baseSkillNameLabel;
        [SerializeField] private Text baseSkillLevelLabel;
        //! 素材一つのトグル(名前はUSkillのId)
        [SerializeField] private Toggle materialTogglePrefab;
        [SerializeField] private Transform materialContent;

        /// <summary>
        /// The view model passed to Initialize; Enter writes the new level into it before it runs
        /// Initialize again.
        /// </summary>
        private UMonsterDetailUSkillViewModel baseSkill;
        private readonly List<Toggle> materialToggles = new List<Toggle>();
        /// <summary>
        /// Ids of the materials that are toggled on; each toggle's listener keeps it in step, and
        /// ShowMaterials empties it whenever the list is rebuilt.
        /// </summary>
        private readonly List<int> selectedIds = new List<int>();

        //! 素材を一つ以上選んでいるか
        public ReactiveProperty<bool> Enhanceable { get; } = new ReactiveProperty<bool>();

        public void Initialize(UMonsterDetailUSkillViewModel skill)
        {
            baseSkill = skill;
            ShowBaseSkill();
            // Every call fetches the full skill list again, and the subscription lasts as long as
            // this component.
            OtogiApiClientCreator.Instance.GetApiClient<USkillsClient>().GetAllUSkillsAsync().ToObservable()
                .ObserveOnMainThread()
                .Subscribe(response => ShowMaterials(response.Result
                    .Where(s => s.MSkillId == skill.MSkillId && s.Id != skill.Id && !s.Equipped && !s.Native)))
                .AddTo(this);
        }

        /// <summary>
        /// 選んだ素材で強化し、結果のレベルを表示する
        /// </summary>
        public void Enter()
        {
            // A copy of the selected ids is sent, with an empty dictionary as UMaterials, so only
            // skills are used as material.
            var enhance = new EnhanceModel2 { USkills = selectedIds.ToList(), UMaterials = new Dictionary<int, int>() };
            OtogiApiClientCreator.Instance.GetApiClient<USkillsClient>().EnhanceSkillAsync(baseSkill.Id, enhance).ToObservable()
                .ObserveOnMainThread()
                .Subscribe(response =>
                {
                    baseSkill.Level = response.Result.USkill.Level;
                    // Running Initialize again redraws the level label and rebuilds the materials,
                    // which also clears the selection and sets Enhanceable back to false.
                    Initialize(baseSkill);
                })
                .AddTo(this);
        }

        private void ShowBaseSkill()
        {
            baseSkillIcon.SetItem(ItemType.Skill, baseSkill.MSkillId);
            baseSkillNameLabel.text = baseSkill.MSkill.Name;
            // e.g. level 3 of a skill whose max is 10 shows "Lv.3/10".
            baseSkillLevelLabel.text = $"Lv.{baseSkill.Level}/{baseSkill.MSkill.MaxLevel}";
        }

        private void ShowMaterials(IEnumerable<USkillViewModel> materials)
        {
            foreach (var toggle in materialToggles)
            {
                Destroy(toggle.gameObject);
            }
            materialToggles.Clear();
            selectedIds.Clear();
            // This is reset here because the old toggles are gone; without it Enhanceable could
            // stay true with nothing selected.
            Enhanceable.Value = false;
            foreach (var material in materials)
            {
                var toggle = Instantiate(materialTogglePrefab, materialContent, false);
                toggle.name = material.Id.ToString();
                // Setting isOn before the listener is added means this assignment does not fire
                // the listener.
                toggle.isOn = false;
                toggle.onValueChanged.AddListener(isOn =>
                {
                    // On adds the id and off removes it, so Enhanceable is true exactly while at
                    // least one id is listed.
                    if (isOn) selectedIds.Add(material.Id); else selectedIds.Remove(material.Id);
                    Enhanceable.Value = selectedIds.Count > 0;
                });
                materialToggles.Add(toggle);
            }
        }
    }
}
