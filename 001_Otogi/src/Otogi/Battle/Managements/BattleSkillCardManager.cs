/*
 * Builds skill card objects for player monsters and drives them through their lifetime.
 * CreateSkillCard instantiates one hidden card per card-eligible skill, replaces earlier cards for
 * that EntityId, and binds each card's button to useSkillCard. SkillCardBoxPerformance later opens
 * the cards in the monster's card box. SkillReadyPerformance and MutationAction find a card by
 * slot index to mark it ready or to swap its skill. useSkillCard either sends the skill to the
 * server, routing support skills through the item manager's target picker, or only updates the
 * card's look.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvinex.BattleEngine.Models;
using Otogi.Battle.Objects;
using UniRx;

namespace Otogi.Battle.Managements
{
    /// <summary>
    /// 味方のスキルカード（作る、並べる、溜まったら光らせる、押されたらスキルを使う、形態変化で替える）
    /// </summary>
    public class BattleSkillCardManager
    {
        /// <summary>カードの種類（BattleObjectManager.SkillCardGroup のプレハブ）</summary>
        public enum CardObjectType
        {
            Type1,
            Type2,
            SpecialSkill,
        }

        private readonly BattleClientApi api;
        /// <summary>モンスター（EntityId）毎のカード</summary>
        private readonly Dictionary<int, List<BattleSkillCardObject>> cards = new Dictionary<int, List<BattleSkillCardObject>>();

        /// <summary>このウェーブで味方毎にカードになるスキル（ウェーブ開始時に集め、ウェーブ終了で空にする）</summary>
        public Dictionary<MonsterState, List<SkillState>> ActiveSkills { get; } = new Dictionary<MonsterState, List<SkillState>>();

        public BattleSkillCardManager(BattleClientApi battleClientApi)
        {
            api = battleClientApi;
        }

        /// <summary>カードになるスキル（パッシブとカードを隠すスキルを除く）</summary>
        public List<SkillState> GetActiveSkillList(MonsterState monsterState)
        {
            // Skills without a SkillRef are dropped as well. The result is a new list each call.
            return monsterState.Skills
                .Where(skill => skill.SkillRef != null &&
                                skill.SkillRef.SkillCategory != SkillCategory.Passive &&
                                (skill.SkillRef.Flags & SkillFlags.HideSkillCard) != SkillFlags.HideSkillCard)
                .ToList();
        }

        /// <summary>
        /// 味方のカードを作っておく（並べるのは SkillCardBoxPerformance）。押されたらそのスキルを使う。
        /// </summary>
        public void CreateSkillCard(MonsterState monsterState, BattleObjectManager.MonsterSkillData skillData)
        {
            // Enemy monsters, and monsters without skill data or a card box, get no cards and keep
            // any cards they already had.
            if (!monsterState.MonsterRef.IsPlayer || skillData == null || skillData.CardBox == null)
            {
                return;
            }

            var group = api.BattleObjectManager.GetSkillCardGroup();
            // Any type other than Type1 and Type2 uses the special card template.
            var template = skillData.CardObjectType == CardObjectType.Type1 ? group.CardType1
                : skillData.CardObjectType == CardObjectType.Type2 ? group.CardType2
                : group.SpecialCard;

            // Clears this monster's earlier cards first, so recreating them does not leave stale
            // cards in the card case.
            RemoveCards(monsterState.EntityId);
            var monsterCards = new List<BattleSkillCardObject>();
            foreach (var skillState in GetActiveSkillList(monsterState))
            {
                var card = UnityEngine.Object.Instantiate(template.gameObject, group.CardCase).GetComponent<BattleSkillCardObject>();
                card.Initialize(api, skillData.CardObjectType, group.CardCase);
                card.CreateEffect();
                card.SetSkill(skillState);
                card.gameObject.SetActive(false);
                // AddTo(card) ends the subscription when the card is destroyed. A tap always
                // sends. Whether a target is needed is judged from the card's skill at tap time,
                // so a mutated skill is judged by its new category.
                var tapped = card;
                card.ButtonAsObservable().Subscribe(_ => useSkillCard(monsterState, tapped, IsTargetSkill(tapped.SkillState), true)).AddTo(card);
                monsterCards.Add(card);
            }
            cards[monsterState.EntityId] = monsterCards;
        }

        /// <summary>
        /// 味方のカードを手札の場所に並べる
        /// </summary>
        public IObservable<Unit> SkillCardBoxPerformance(MonsterState monsterState)
        {
            List<BattleSkillCardObject> monsterCards;
            var positionData = api.BattleMonsterManager.GetMonsterPositionData(monsterState);
            // With no cards or no placed position there is nothing to lay out. The returned stream
            // completes at once in every case.
            if (!cards.TryGetValue(monsterState.EntityId, out monsterCards) || positionData == null)
            {
                return Observable.ReturnUnit();
            }
            foreach (var card in monsterCards)
            {
                // Each card opens into the card box of positionData.SkillData, with a gauge sprite
                // chosen by the skill's category.
                card.Open(positionData.SkillData.CardBox, card.SkillState, GageSprite(card.SkillState));
                card.InitializeEffect();
            }
            return Observable.ReturnUnit();
        }

        /// <summary>スキルが溜まった：そのカードを押せる状態にする</summary>
        public void SkillReadyPerformance(MonsterState monsterState, SkillState skillState)
        {
            // Looks up the card by SlotIndex rather than by skill object, so a new skill state
            // from the server still finds its card after a mutation.
            var card = FindCard(monsterState, skillState.SlotIndex);
            if (card != null)
            {
                card.PushWaitActive();
            }
        }

        /// <summary>
        /// カードのスキルを使う。isSend ならサーバーに送る（isTargetSelect なら対象の味方を選ばせてから）、
        /// そうでなければ（オートなどでサーバーが使った時）カードの見た目だけ使った状態にする。
        /// </summary>
        public void useSkillCard(MonsterState monsterState, BattleSkillCardObject card, bool isTargetSelect, bool isSend)
        {
            if (isSend)
            {
                // A tap on a card that is not ready or has no skill does nothing, and the card's
                // look does not change either.
                if (!card.IsReady || card.SkillState == null)
                {
                    return;
                }
                if (isTargetSelect)
                {
                    // card.Active is passed to the target picker as its callback instead of being
                    // called here.
                    api.BattleItemManager.SetUseArgs(new BattleItemManager.ItemUseArgs
                    {
                        SelectType = BattleItemManager.SelectType.Skill,
                        ItemId = monsterState.EntityId,
                        SlotIndex = card.SkillState.SlotIndex,
                        Position = monsterState.Position,
                        CallBack = card.Active,
                    });
                    api.BattleItemManager.Show();
                    return;
                }
                // A skill without a target choice goes straight to the server with a null target.
                api.ApiFacade.Action.UseSkill(monsterState.EntityId, card.SkillState.SlotIndex, null);
            }
            // Reached after a direct send, or when isSend is false for a server-driven use that
            // only changes the card's look.
            card.Active();
        }

        /// <summary>形態変化：同じ枠のカードを新しいスキルに替える</summary>
        public void MutationAction(MonsterState monsterState, SkillState skillState)
        {
            var card = FindCard(monsterState, skillState.SlotIndex);
            if (card != null)
            {
                // A monster without a card in that slot is ignored.
                card.SetSkill(skillState, true);
            }
        }

        private BattleSkillCardObject FindCard(MonsterState monsterState, int slotIndex)
        {
            List<BattleSkillCardObject> monsterCards;
            return cards.TryGetValue(monsterState.EntityId, out monsterCards)
                ? monsterCards.FirstOrDefault(card => card.SkillState != null && card.SkillState.SlotIndex == slotIndex)
                : null;
        }

        private void RemoveCards(int entityId)
        {
            List<BattleSkillCardObject> old;
            if (cards.TryGetValue(entityId, out old))
            {
                foreach (var card in old)
                {
                    UnityEngine.Object.Destroy(card.gameObject);
                }
                cards.Remove(entityId);
            }
        }

        /// <summary>味方を対象にする（支援の）スキルは対象を選ばせる</summary>
        private static bool IsTargetSkill(SkillState skillState)
        {
            // A null skill state counts as untargeted. A non-null skill state must carry a
            // SkillRef, since its category is read directly.
            return skillState != null &&
                   (skillState.SkillRef.SkillCategory == SkillCategory.Support || skillState.SkillRef.SkillCategory == SkillCategory.SupportMagical);
        }

        /// <summary>スキルの種類の色のゲージ（BattleManager.AutoSkillImageList の Basic の画像）</summary>
        private UnityEngine.Sprite GageSprite(SkillState skillState)
        {
            string[] images;
            // Only the first image name is used, parsed as an integer sprite id. A category
            // missing from the list gives a null sprite.
            return Global.BattleMng.AutoSkillImageList.TryGetValue(skillState.SkillRef.SkillCategory, out images)
                ? api.BattleSpriteManager.GetSprite(BattleSpriteFileNames.Basic, int.Parse(images[0]))
                : null;
        }
    }
}
