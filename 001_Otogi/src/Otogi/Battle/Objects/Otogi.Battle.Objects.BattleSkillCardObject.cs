/*
 * Drives one skill card in the battle UI. Initialize picks sprites by card type, and CreateEffect
 * instantiates the animated effect that later calls rely on. Open and Close bind and unbind a
 * SkillState while moving the card under a given parent, and each frame Update mirrors the skill's
 * cooldown into the gauge. Pointer-enter and pointer-exit listeners, PushWaitActive, Active and
 * Initialize tween the card's scale and height and choose the Animator state to play. IsReady is
 * the shared flag: while it is true, hover feedback is suppressed and Initialize leaves the raised
 * card in place, so Active clears it before resetting. Special-skill cards skip most tweening and
 * recoloring, and Type2 cards play only the Active animation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Lanvinex.BattleEngine.Models;
using SkillEffect = Lanvinex.BattleEngine.Models.SkillEffect;
using Otogi.Battle.Managements;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Otogi.Battle.Objects
{
    /// <summary>
    /// スキルカードを表示するオブジェクト
    /// </summary>
    public class BattleSkillCardObject : MonoBehaviour
    {
        /// <summary>カードのスキル名</summary>
        [SerializeField] private Text selfName;

        /// <summary>カードのスキルレベル</summary>
        [SerializeField] private Text level;

        /// <summary>カードのクールタイムゲージ</summary>
        [SerializeField] private Image gage;

        /// <summary>カードのフレーム</summary>
        [SerializeField] private Image frame;

        /// <summary>進化後か表示</summary>
        [SerializeField] private Image mutation;

        /// <summary>カードのボタン</summary>
        [SerializeField] private Button action;

        /// <summary>イベントトリガー</summary>
        [SerializeField] private EventTrigger eventTrigger;

        /// <summary>バトルクライアント</summary>
        private BattleClientApi api;

        /// <summary>進化後か表示のスプライト</summary>
        private List<Sprite> mutationSprites;

        /// <summary>カードのアニメーター</summary>
        private Animator cardEffect;

        /// <summary>カードのタイプ</summary>
        private BattleSkillCardManager.CardObjectType cardType;

        /// <summary>
        /// カードに設定されているスキルの状態
        /// </summary>
        public SkillState SkillState { get; private set; }

        /// <summary>
        /// スキルが使えるか
        /// </summary>
        /// <value><c>true</c> if this instance is ready; otherwise, <c>false</c>.</value>
        public bool IsReady { get; set; }

        /// <summary>
        /// スキルが進化したかどうか
        /// </summary>
        /// <value><c>true</c> if this instance is mutation; otherwise, <c>false</c>.</value>
        public bool IsMutation { get; set; }

        /// <summary>
        /// 更新処理
        /// </summary>
        private void Update()
        {
            // No skill is bound between Close and the next Open, so the gauge is left as it is.
            if (SkillState == null)
            {
                return;
            }

            // Passive skills have no cooldown, so their gauge is shown full.
            if (SkillState.SkillRef.SkillCategory == SkillCategory.Passive)
            {
                gage.fillAmount = 1f;
                return;
            }

            // CooltimeProgress is treated as a 0–100 percentage; for example 45 gives a fill of
            // 0.45.
            gage.fillAmount = SkillState.CooltimeProgress / 100f;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="battleClientApi">バトルクライアント</param>
        /// <param name="type">カードのリソースタイプ</param>
        /// <param name="miniPopParent">ミニポップアップの親</param>
        public void Initialize(BattleClientApi battleClientApi, BattleSkillCardManager.CardObjectType type, Transform miniPopParent)
        {
            // Recreated on every call, so calling Initialize again discards sprites added earlier
            // instead of appending duplicates.
            mutationSprites = new List<Sprite>();
            cardType = type;
            api = battleClientApi;

            // Special-skill cards swap their frame, gauge and button image for sprites from the
            // "Basic" set; other types keep the sprites assigned in the inspector.
            if (type == BattleSkillCardManager.CardObjectType.SpecialSkill)
            {
                frame.sprite = api.BattleSpriteManager.GetSprite(223, "Basic");
                gage.sprite = api.BattleSpriteManager.GetSprite(224, "Basic");
                action.GetComponent<Image>().sprite = api.BattleSpriteManager.GetSprite(222, "Basic");
            }

            // Only cards with a mutation image load the two mutation sprites; SetMutationSprite
            // reads indexes 0 and 1 of this list, so the order of these two adds matters.
            if (mutation)
            {
                mutation.enabled = false;
                mutationSprites.Add(api.BattleSpriteManager.GetSprite(96, "Basic"));
                mutationSprites.Add(api.BattleSpriteManager.GetSprite(191, "Basic"));
            }
        }

        /// <summary>
        /// イベントリスナーを全て解除する
        /// </summary>
        public void ClearEventListener()
        {
            // Removes every entry, including those added by SetPointerEnterEventTrigger and
            // SetPointerExitEventTrigger; those methods only append, so calling them again without
            // clearing first registers the same handlers twice.
            if (eventTrigger)
            {
                eventTrigger.triggers.Clear();
            }
        }

        /// <summary>
        /// ポインターエンター時のリスナー登録処理
        /// </summary>
        /// <param name="callBack">カードの状態に応じた処理を行いたい時のコールバック</param>
        public void SetPointerEnterEventTrigger(BattleSkillCardManager.CardObjectType objectType, Action callBack)
        {
            // Cards without an EventTrigger get no hover behaviour.
            if (!eventTrigger)
            {
                return;
            }

            EventTriggerAddListener(EventTriggerType.PointerEnter,
                eventTrigger.triggers,
                () =>
                {
                    // Hover feedback runs only while the card is not waiting in the ready state,
                    // so a card raised by PushWaitActive stays where it is.
                    if (!IsReady)
                    {
                        callBack();
                        PointerEnterEffect(objectType);
                    }

                    // The description branch below runs only when skill descriptions are enabled
                    // in the battle config, whatever the value of IsReady.
                    if (!global::Global.BattleMng.Config.IsSkillDescription)
                    {
                        return;
                    }

                    // The effect with the lowest Order supplies the attribute for the label; a
                    // skill with no effects skips this step.
                    SkillEffect effect = SkillState.SkillRef.Effects.OrderBy(e => e.Order).FirstOrDefault();
                    if (effect != null)
                    {
                        string powerType = $"{SkillState.SkillRef.Name} ({(global::Global.BattleMng.AttributeMap[(int)effect.Attribute])})";
                        global::Global.TxtMng.ReplaceNewLine(SkillState.SkillRef.Description);
                    }
                });
        }

        /// <summary>
        /// ポインターエクジット時のリスナー登録処理
        /// </summary>
        /// <param name="callBack">カードの状態に応じた処理を行いたい時のコールバック</param>
        public void SetPointerExitEventTrigger(BattleSkillCardManager.CardObjectType objectType, Action callBack)
        {
            if (!eventTrigger)
            {
                return;
            }

            EventTriggerAddListener(EventTriggerType.PointerExit,
                eventTrigger.triggers,
                () =>
                {
                    if (!IsReady)
                    {
                        callBack();
                        PointerExitEffect(objectType);
                    }
                });
        }

        /// <summary>
        /// イベントリスナー登録処理
        /// </summary>
        private void EventTriggerAddListener(EventTriggerType type, List<EventTrigger.Entry> list, System.Action callBack)
        {
            // Wraps the parameterless callback in an entry for the given event ID; the event data
            // passed by the EventSystem is ignored.
            EventTrigger.Entry entry = new EventTrigger.Entry();
            entry.eventID = type;
            entry.callback.AddListener(
                (eventData) =>
                {
                    callBack();
                });
            list.Add(entry);
        }

        /// <summary>
        /// エフェクトを生成
        /// </summary>
        public void CreateEffect()
        {
            // Special-skill cards use the "swich_card" prefab and every other type uses
            // "skill_card", both taken from preloaded battle effects and parented to this card.
            GameObject obj = cardType == BattleSkillCardManager.CardObjectType.SpecialSkill
                ? UnityEngine.Object.Instantiate(global::Global.ResourceMng.KeepBattleEffect["swich_card"], transform)
                : UnityEngine.Object.Instantiate(global::Global.ResourceMng.KeepBattleEffect["skill_card"], transform);

            if (cardType == BattleSkillCardManager.CardObjectType.SpecialSkill)
            {
                obj.transform.localPosition = new Vector3(0f, 0f, 0f);
            }
            else
            {
                obj.transform.localPosition = new Vector3(0f, 0f, 0f);
            }

            obj.SetActive(true);
            // The Animator stored here is used by PlayEffect, the tween methods, Open and Close,
            // so CreateEffect must run before them.
            cardEffect = obj.GetComponent<Animator>();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void InitializeEffect()
        {
            // Checked in priority order: passive first, then this card's own IsReady (waiting to
            // be pushed), then the skill's own readiness, otherwise idle.
            if (SkillState.SkillRef.SkillCategory == SkillCategory.Passive)
            {
                PlayEffect(EffectType.Passive);
            }
            else if (IsReady)
            {
                PlayEffect(EffectType.PushWait);
            }
            else if (SkillState != null && SkillState.IsReady)
            {
                PlayEffect(EffectType.Wait);
            }
            else
            {
                PlayEffect(EffectType.Idle);
            }

            // Syncs the gauge immediately instead of waiting for the next Update.
            gage.fillAmount = SkillState.CooltimeProgress / 100f;
        }

        /// <summary>
        /// スキルセットを待機状態にする
        /// </summary>
        public void PushWaitActive()
        {
            // Setting IsReady first makes Initialize and the hover handlers leave the card alone
            // while it waits.
            IsReady = true;
            PlayEffect(EffectType.PushWait);
            if (cardType == BattleSkillCardManager.CardObjectType.SpecialSkill)
            {
                return;
            }

            // Non-special cards are lifted 15 units at normal scale over 0.1 seconds, the same
            // height as hovering but without the hover enlargement.
            transform.DOScale(Vector3.one, 0.1f);
            transform.DOLocalMoveY(15f, 0.1f);
            cardEffect.transform.DOScale(Vector3.one, 0.1f);
        }

        /// <summary>
        /// スキルセットの状態をアクティブにする
        /// </summary>
        public void Active()
        {
            // Must come before Initialize, which returns early while IsReady is true; in this
            // order a normal card drops back to y 0 and idles, and then the Active animation is
            // started.
            IsReady = false;
            Initialize();
            PlayEffect(EffectType.Active);
        }

        /// <summary>
        /// カードのオープン
        /// </summary>
        public void Open(Transform parent, SkillState skillState, Sprite sprite)
        {
            // Binds the skill before the card becomes visible, showing the mutation marker when
            // the state says the skill has mutated.
            SetSkill(skillState, skillState.IsMutated);
            gameObject.SetActive(true);
            transform.SetParent(parent);
            // Resets local position and scale so the card sits exactly on its new parent wherever
            // it was before.
            transform.localPosition = new Vector3(0f, 0f, 0f);
            transform.localScale = new Vector3(1f, 1f, 1f);

            // Special-skill cards keep their own gauge sprite and show no level.
            if (cardType == BattleSkillCardManager.CardObjectType.SpecialSkill)
            {
                return;
            }

            cardEffect.transform.localScale = new Vector3(1f, 1f, 1f);
            gage.sprite = sprite;
            if (level == null)
            {
                return;
            }

            // Shows the level as, for example, "Lv.3" for a level-3 skill.
            level.text = $"Lv.{skillState.SkillRef.Level}";
        }

        /// <summary>
        /// カードのクローズ
        /// </summary>
        public void Close(Transform parent)
        {
            gameObject.SetActive(false);
            // Clearing SkillState stops Update from touching the gauge until the next Open.
            SkillState = null;
            IsReady = false;
            // Clears the clip on the effect's AudioSource, if it has one.
            var source = cardEffect.GetComponent<AudioSource>();
            if (source != null)
            {
                source.clip = null;
            }

            transform.SetParent(parent);
            transform.localPosition = new Vector3(0f, 0f, 0f);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize()
        {
            // Passive skills return before the reset; with no skill bound this check is skipped
            // and the reset may still run.
            if (SkillState != null)
            {
                if (SkillState.SkillRef.SkillCategory == SkillCategory.Passive)
                {
                    return;
                }
            }

            // スペシャルスキルの場合
            if (cardType == BattleSkillCardManager.CardObjectType.SpecialSkill)
            {
                return;
            }

            // 準備ができていたら初期化を行わない
            if (IsReady)
            {
                return;
            }

            // Returns the card to y 0 and normal scale over 0.1 seconds, undoing the hover or
            // push-wait lift, then restores full opacity and the idle animation.
            transform.DOLocalMoveY(0f, 0.1f);
            transform.DOScale(Vector3.one, 0.1f);
            cardEffect.transform.DOScale(Vector3.one, 0.1f);
            SetColor(ColorType.Default);
            PlayEffect(EffectType.Idle);
        }

        /// <summary>
        /// スキルの情報登録処理
        /// </summary>
        /// <param name="newSkill">登録したい情報</param>
        /// <param name="isMutation">Is mutation.</param>
        public void SetSkill(SkillState newSkill, bool isMutation = false)
        {
            int fillAmount = newSkill.CooltimeProgress / 100;
            // A mutated skill starts with an empty gauge and, when the card has a mutation image,
            // gets the matching mutation sprite.
            if (isMutation)
            {
                fillAmount = 0;
                if (mutation)
                {
                    SetMutationSprite(newSkill);
                }
            }

            // Update overwrites the gauge from this stored state on the next frame.
            SkillState = newSkill;
            gage.fillAmount = fillAmount;
            if (mutation)
            {
                // The marker is hidden again when a non-mutated skill is bound.
                mutation.enabled = isMutation;
            }

            if (selfName)
            {
                selfName.text = newSkill.SkillRef.Name;
            }
        }

        /// <summary>
        /// カラーの再設定
        /// </summary>
        /// <param name="colorType">設定したいカラータイプ</param>
        public void SetColor(ColorType colorType)
        {
            // Special-skill cards are never recolored.
            if (cardType == BattleSkillCardManager.CardObjectType.SpecialSkill)
            {
                return;
            }

            if (colorType == ColorType.Default)
            {
                // Default restores full opacity on the card image, name, gauge and level.
                gameObject.transform.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
                selfName.color = new Color(1f, 1f, 1f, 1f);
                gage.color = new Color(1f, 1f, 1f, 1f);
                if (level != null)
                {
                    level.color = new Color(1f, 1f, 1f, 1f);
                }
            }

            if (colorType == ColorType.Invisible)
            {
                // Invisible fades the parts by different amounts: alpha 0.4 for the card image,
                // 0.2 for the name and level texts, and 0.5 for the gauge.
                gameObject.transform.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.4f);
                selfName.color = new Color(1f, 1f, 1f, 0.2f);
                gage.color = new Color(1f, 1f, 1f, 0.5f);
                if (level != null)
                {
                    level.color = new Color(1f, 1f, 1f, 0.2f);
                }
            }
        }

        /// <summary>
        /// ポインターエンターの時のエフェクト
        /// </summary>
        public void PointerEnterEffect(BattleSkillCardManager.CardObjectType objectType)
        {
            // Only Type1 cards react: over 0.1 seconds the card grows to 1.1 times and rises 15
            // units, its effect stretches to 1.5 by 1.5 by 1.3, and full opacity is restored.
            if (objectType == BattleSkillCardManager.CardObjectType.Type1)
            {
                transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.1f);
                transform.DOLocalMoveY(15f, 0.1f);
                cardEffect.transform.DOScale(new Vector3(1.5f, 1.5f, 1.3f), 0.1f);
                SetColor(ColorType.Default);
            }
        }

        /// <summary>
        /// ポインターエクジットの時のエフェクト
        /// </summary>
        public void PointerExitEffect(BattleSkillCardManager.CardObjectType objectType)
        {
            // Reverses PointerEnterEffect for Type1 cards, returning scale, height and effect
            // scale to their defaults over 0.1 seconds.
            if (objectType == BattleSkillCardManager.CardObjectType.Type1)
            {
                transform.DOScale(Vector3.one, 0.1f);
                transform.DOLocalMoveY(0f, 0.1f);
                cardEffect.transform.DOScale(Vector3.one, 0.1f);
            }
        }

        /// <summary>
        /// ゲージの再設定
        /// </summary>
        public void SetGage(Sprite sprite)
        {
            gage.sprite = sprite;
        }

        /// <summary>
        /// カードボタン処理
        /// </summary>
        public IObservable<UniRx.Unit> ButtonAsObservable()
        {
            // Cards without a button return a stream that completes at once, so subscribers
            // receive no clicks.
            if (action == null)
            {
                return Observable.Empty<Unit>();
            }

            // Removes listeners added earlier at runtime before handing out a new click stream, so
            // repeated calls do not stack handlers.
            action.onClick.RemoveAllListeners();
            return action.OnClickAsObservable();
        }

        /// <summary>
        /// エフェクトの再生
        /// </summary>
        public void PlayEffect(EffectType effectType)
        {
            // Type2 cards ignore every animation request except Active.
            if (cardType == BattleSkillCardManager.CardObjectType.Type2 &&
                effectType != EffectType.Active)
            {
                return;
            }

            string effectName = GetEffecName(effectType);
            // Restarts the named state on layer 0 from its beginning, even if it is already
            // playing.
            cardEffect.Play(effectName, 0, 0f);
        }

        /// <summary>
        /// エフェクトの取得
        /// </summary>
        public Animator GetEffect()
        {
            return cardEffect;
        }

        /// <summary>
        /// イベントトリガーのアクティブ状態の切り替え
        /// </summary>
        public void SetEventTriggerActive(bool isActive)
        {
            eventTrigger.enabled = isActive;
        }

        /// <summary>
        /// エフェクト名を取得
        /// </summary>
        private string GetEffecName(EffectType effectType)
        {
            // The returned strings must match Animator state names exactly, including case: Full
            // and Idle map to lowercase names and the others to capitalised ones, and any unlisted
            // type falls back to "idle".
            if (effectType == EffectType.Full)
            {
                return "full";
            }
            else if (effectType == EffectType.Wait)
            {
                return "Wait";
            }
            else if (effectType == EffectType.PushWait)
            {
                return "PushWait";
            }
            else if (effectType == EffectType.Active)
            {
                return "Active";
            }
            else if (effectType == EffectType.Passive)
            {
                return "Passive";
            }
            else
            {
                return "idle";
            }
        }

        /// <summary>
        /// 進化表示のスプライトを設定
        /// </summary>
        private void SetMutationSprite(SkillState skillState)
        {
            bool isNext = false;
            // With one mutation or none, isNext stays false and the first sprite is shown.
            if (skillState.OriginalSkillRef.Mutations.Length > 1)
            {
                // 未評価だけデフォルト状態でリストの進化条件は順序ではないため、一致するスキルがどの条件かを判定
                isNext = skillState.OriginalSkillRef.Mutations
                    .Where(m => !m.RequiredEffect.HasValue)
                    .OrderBy(m => m.Probability)
                    .FirstOrDefault().SkillId == skillState.SkillRef.Id;
            }

            // The second sprite marks the skill that matches the unconditional mutation with the
            // lowest Probability; any other mutated skill gets the first.
            mutation.sprite = isNext ? mutationSprites[1] : mutationSprites[0];
        }

        /// <summary>
        /// Passed to SetColor: Default is full opacity and Invisible is the faded look.
        /// </summary>
        public enum ColorType
        {
            /// <summary>通常時のカラー</summary>
            Default = 0,

            /// <summary>見えないカラー</summary>
            Invisible,
        }

        /// <summary>
        /// Each value maps to an Animator state name in GetEffecName.
        /// </summary>
        public enum EffectType
        {
            Idle,
            Full,
            Wait,
            PushWait,
            Active,
            Passive,
        }
    }
}
