/*
 * Shows the details of one equipped soul and passes on requests to remove it. Callers push souls
 * in through SelectSoul or EquipUSoulUpdated. Both feed one-slot replay subjects that Initalized
 * subscribes to, so either call redraws the panel from master skill data and the soul's own stats.
 * Initalized must run before DoEquipRemove is read, since that property stays null until then. The
 * remove button, wired in Awake, emits through DoEquipRemove only once a soul has been selected.
 */
using System;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Scenes.Apartment
{
    /// <summary> 裝備魂魄資訊 </summary>
    public class EquipmentSoulInformation : MonoBehaviour
    {
        [SerializeField]
        Image soulImage;
        [SerializeField]
        Text soulName;
        [SerializeField]
        Text skillLevel;
        [SerializeField]
        Text description;

        [SerializeField]
        Text hp;
        [SerializeField]
        Text attack;
        [SerializeField]
        Text defence;
        [SerializeField]
        Text magicAttack;
        [SerializeField]
        Text heal;
        [SerializeField]
        Text speed;

        [SerializeField]
        Button removeButton;

        [SerializeField]
        ApartmentSoulSpriteManager spriteManager;

        /// <summary>
        /// Keeps only the latest selection, so a soul selected before Initalized subscribes is
        /// still drawn, and the remove button can read it later.
        /// </summary>
        ReplaySubject<EquippedSoul> onSoulSelected = new ReplaySubject<EquippedSoul>(1);
        public void SelectSoul(EquippedSoul model) => onSoulSelected.OnNext(model);

        /// <summary>
        /// Replays the last removal request to a subscriber that arrives late.
        /// </summary>
        ReplaySubject<int?> doEquipRemove = new ReplaySubject<int?>(1);
        public IObservable<int?> DoEquipRemove { get; private set; }

        ReplaySubject<EquippedSoul> equipUSoulUpdated = new ReplaySubject<EquippedSoul>(1);
        public void EquipUSoulUpdated(EquippedSoul model) => equipUSoulUpdated.OnNext(model);

        public void Initalized()
        {
            DoEquipRemove = doEquipRemove.AsObservable();

            onSoulSelected.Subscribe(soul =>
            {
                ShowEquipmentSoulPanel(soul, soul.MSkillId);
            });

            equipUSoulUpdated.Subscribe(soul =>
            {
                ShowEquipmentSoulPanel(soul, soul.MSkillId);
            });
        }

        public void Awake()
        {
            // Clicks less than one second apart are dropped. A click before any SelectSoul call
            // emits nothing, because WithLatestFrom waits until the selection stream has a value.
            removeButton.OnClickAsObservableWithEffect()
                        .ThrottleFirst(TimeSpan.FromSeconds(1))
                        .WithLatestFrom(onSoulSelected, (unit, soul) => soul.Position)
                        .Subscribe(position => doEquipRemove.OnNext(null));
        }

        public void EquipmentButtonOff()
        {
            removeButton.gameObject.SetActive(false);
        }
        public void EquipmentButtonOn()
        {
            removeButton.gameObject.SetActive(true);
        }

        void ShowEquipmentSoulPanel(EquippedSoul model, int mSkillId)
        {
            // The skill id picks the master record that supplies the name, description, level and
            // sprite colour. The stat numbers come from the equipped soul itself, not from the
            // master data.
            var mSkillModel = MasterDataManager.Instance.MSkills.GetDataById(mSkillId);

            soulName.text = mSkillModel.Name;
            description.text = mSkillModel.Description;
            skillLevel.text = string.Format("技能等級：{0}", mSkillModel.Level);

            var sprite = spriteManager.GetSoulSprite(mSkillModel.Color, model.SlotRank);
            soulImage.sprite = sprite;

            hp.text = model.Status.Hp.ToString();
            attack.text = model.Status.Offence.ToString();
            defence.text = model.Status.Defence.ToString();
            magicAttack.text = model.Status.Magic.ToString();
            heal.text = model.Status.Heal.ToString();
            speed.text = model.Status.Speed.ToString();
        }
    }
}
