/*
 * UI slot that shows a frame sprite for a skill category and rank, plus an optional skill icon.
 * SetSlot looks up the frame in a per-instance cache or loads it from the skill_icon atlas bundle,
 * then calls SetSkill, which shows the icon for an id or hides it for null. The observables
 * returned come from the icon component or complete at once.
 */
using System;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;
using UniRx;

using Otogi;
using Otogi.ApiClients;
using AssetBundles;
using System.Collections.Generic;
using SkillCategory = Lanvinex.BattleEngine.Models.SkillCategory;

public class SkillSlot : MonoBehaviour
{
    [SerializeField]
    private Sprite noneSprite;

    [SerializeField]
    private Image slotImage;
    [SerializeField]
    private ItemIcon icon;

    /// <summary>
    /// Frame sprites cached by key slot_{category}_{rank} using enum integer values; category 2 and
    /// rank 1 give slot_2_1.
    /// </summary>
    Dictionary<string, Sprite> slotSprites = new Dictionary<string, Sprite>();
    
    /// <summary>
    /// Unity runs Reset in the editor when the component is added or reset, hiding the icon object.
    /// </summary>
    void Reset()
    {
        this.icon.gameObject.SetActive(false);
    }

    /// <summary>
    /// 何にも装備してなかったら
    /// </summary>
    public IObservable<Unit> SetNoneIcon(bool isWeaponSkill = false)
    {
        this.icon.gameObject.SetActive(true);
        return this.icon.SetNoneSprite(ItemType.Skill, isWeaponSkill);
    }

    public IObservable<Unit> SetSlot(SkillCategory skillCategory, SlotRank rank)
    {
        return SetSlot(skillCategory, rank, null);
    }
    /// <summary>
    /// SkillDataCollectionで空いているスロットを表示
    /// </summary>
    public IObservable<Unit> SetSlot(SkillCategory skillCategory, SlotRank rank, int? mSkillId)
    {
        // A cache hit sets the frame synchronously and skips the bundle load.
        if (this.slotSprites.ContainsKey($"slot_{(int)skillCategory}_{(int)rank}"))
        {
            this.slotImage.sprite = this.slotSprites[$"slot_{(int)skillCategory}_{(int)rank}"];
            return this.SetSkill(mSkillId);
        }

        // On a miss the frame is assigned whenever the load emits, and AddTo ties the subscription
        // to this component; SetSkill below runs without waiting for it.
        SingletonMonoBehaviour<OtogiAssetBundleManager>.Instance.LoadAsset<SpriteAtlas>("skill_icon", "skill_icon")
            .Subscribe(atlas =>
            {
                //その場で取得することで仮想ご飯での不定期のNull例外を防ぐ
                var skillSprite = atlas.GetSprite($"slot_{(int)skillCategory}_{(int)rank}");
                this.slotImage.sprite = skillSprite;

                //保存してロードを減らす
                this.slotSprites[$"slot_{(int)skillCategory}_{(int)rank}"] = skillSprite;
            }).AddTo(this);
        //プリセットが無かったら先にプリセットを構築するのでスキルセットもここにいれる

        return this.SetSkill(mSkillId);
    }

    /// <summary>
    /// SkillDataSlotSelectで
    /// </summary>
    public IObservable<Unit> SetSkill(int? mSkillId)
    {
        // A null id hides the icon and returns an observable that emits one Unit and completes.
        if (!mSkillId.HasValue)
        {
            this.icon.gameObject.SetActive(false);

            return Observable.ReturnUnit();
        }
        else
        {
            this.icon.gameObject.SetActive(true);

            return this.icon.SetItem(ItemType.Skill, mSkillId.Value);
        }
    }

    /// <summary>
    /// SkillDataSlotSelectで空いているスロットを表示
    /// </summary>
    public void Initialized(Sprite slot)
    {
        this.slotImage.sprite = slot;

        // The returned observable is not subscribed; with null it needs no subscription.
        this.SetSkill(null);
        return;
    }

    /// <summary>
    /// スロットを空にする
    /// </summary>
    public void SetEmpty()
    {
        // Shows the serialized none sprite in place of any frame and hides the icon.
        this.slotImage.sprite = this.noneSprite;
        this.icon.gameObject.SetActive(false);
    }
}
