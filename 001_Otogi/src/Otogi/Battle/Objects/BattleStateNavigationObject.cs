/*
 * Turns skill effect results into timed on-screen notices built from a frame sprite and an arrow
 * sprite. Show filters FIX and ABILITY_NULLIFICATION results, picks a shorter duration and fewer
 * loops as more of them match, and turns each into a tween. ExecuteDisplay then plays those tweens
 * one after another in a single sequence. Both helper tweens set up the images when they start and
 * hide them when they complete.
 */
using UnityEngine;
using UnityEngine.UI;
using Lanvinex.BattleEngine.Api;
using Lanvinex.BattleEngine.Models;
using SkillEffectTypes = Lanvinex.BattleEngine.Models.SkillEffectTypes;
using DG.Tweening;
using Otogi.Battle.Managements;
using System.Linq;
using System.Collections.Generic;

namespace Otogi.Battle.Objects
{
	/// <summary>
	/// 戦闘（ユーザー）ナビゲーション管理
	/// </summary>
	public class BattleStateNavigationObject : MonoBehaviour
	{
		const int ID_IS_CANT_COOL_TIME = 99;
		const int ID_IS_CANT_OPERATION = 150;

		[SerializeField] Image frame;
		[SerializeField] Image arrow;

		/// <summary>
		/// 表示
		/// </summary>
		public void Show(List<SkillEffectResult> targetEffects, BattleClientApi api)
		{
			Queue<Tween> queue = new Queue<Tween>();
			float time = 3;
			int loop = 3;
			// Only these two result types produce a notice.
			var judgResult = targetEffects.Where(t =>
				t.EffectType == SkillEffectResultTypes.FIX
				|| t.EffectType == SkillEffectResultTypes.ABILITY_NULLIFICATION);

			// One match keeps 3 and 3 loops, two matches give 1.5 and 2, and three or more give 1
			// and 1.
			if (judgResult.Count() == 2)
			{
				time = 1.5f;
				loop = 2;
			}
			if(judgResult.Count() > 2)
			{
				time = 1f;
				loop = 1;
			}

			foreach (var result in judgResult)
			{
				if(result.EffectType == SkillEffectResultTypes.FIX)
				{
					if(result.SkillEffectRef.SkillEffectType == SkillEffectTypes.OPERATION || result.SkillEffectRef.SkillEffectType == SkillEffectTypes.COMBO)
					{
						// A full (Power 100) decrease shows the ID_IS_CANT_OPERATION sprite; any
						// other operation or combo change shows the animated cooltime gauge.
						if(result.SkillEffectRef.Power == 100 && result.SkillEffectRef.SkillEffectModifier == SkillEffectModifiers.Decrease)
						{
							queue.Enqueue(OperationDisplayText(ID_IS_CANT_OPERATION, api.BattleSpriteManager,time));
						}
						else
						{
							queue.Enqueue(SetupCooltimeLeft(result, api, loop));
						}
					}
					if(result.SkillEffectRef.SkillEffectType == SkillEffectTypes.FORCED_COOL_TIME_ELAPSED)
					{
						// A positive power selects sprite 220, otherwise 221, each with a fixed 1
						// regardless of the match count.
						if(result.SkillEffectRef.Power > 0)
						{
							queue.Enqueue(OperationDisplayText(220, api.BattleSpriteManager, 1f));
						}
						else
						{
							queue.Enqueue(OperationDisplayText(221, api.BattleSpriteManager, 1f));
						}
					}
				}

				if(result.EffectType == SkillEffectResultTypes.ABILITY_NULLIFICATION)
				{
					if (result.SkillEffectRef.SkillEffectType == SkillEffectTypes.REMOVE_EFFECT)
					{
						queue.Enqueue(OperationDisplayText(ID_IS_CANT_COOL_TIME, api.BattleSpriteManager, time));
					}
				}
			}
			// Appends the tweens in effect order, so each notice plays after the previous one
			// completes.
			ExecuteDisplay(queue);
		}

		public void Show(int id,BattleClientApi api)
		{
			// Shows a single notice by sprite id using OperationDisplayText's default time of 2.
			var tween = OperationDisplayText(id, api.BattleSpriteManager);
			DOTween.Sequence()
				.Append(tween)
				.OnComplete(() =>
				{
					tween.Kill();
				});
		}

		void ExecuteDisplay(Queue<Tween> tweens)
		{
			var sequence = DOTween.Sequence();
			foreach (var tween in tweens)
			{
				sequence.Append(tween);
			}

			sequence.OnComplete(() =>
			{
				sequence.Kill();
			});
		}

		public Tween OperationDisplayText(int id,BattleSpriteManager handler, float time = 2f)
		{

			// An empty sequence whose time argument becomes its delay; OnStart swaps in the sprite
			// and hides the arrow, and OnComplete hides the frame.
			return DOTween
				.Sequence()
				.OnStart(() =>
				{
					frame.enabled = true;
					arrow.enabled = false;
					frame.sprite = handler.GetSprite("Basic", id);
					frame.color = new Color(1f,1f,1f,1f);
				})
				.SetDelay(time)
				.OnComplete(() =>
				{
					frame.enabled = false;
				});
		}

		Tween SetupCooltimeLeft(SkillEffectResult result, BattleClientApi api, int loop = 3)
		{
			int gageId = 0;
			int arrowId = 0;
			int arrowDistance = 0;
			Vector3 pos = new Vector3(0,0,0);

			// Decrease places the arrow at x 42.4 and moves it to y 10, Increase places it at x 60
			// and moves it to y -10. Any other modifier leaves sprite ids 0 and the arrow at the
			// origin with no travel.
			if(result.SkillEffectRef.SkillEffectModifier == SkillEffectModifiers.Decrease)
			{
				gageId = 97;
				arrowId = 100;
				arrowDistance = 10;
				pos = new Vector3(42.4f,-3.6f);
			}
			else if(result.SkillEffectRef.SkillEffectModifier == SkillEffectModifiers.Increase)
			{
				gageId = 98;
				arrowId = 101;
				arrowDistance = -10;
				pos = new Vector3(60f,-3.6f);
			}

			// Each loop fades the arrow to transparent while moving it for 1, repeated loop times
			// before both images are hidden.
			return DOTween
				.Sequence()
				.OnStart(()=>
				{
					frame.enabled = true;
					frame.color = new Color(1f,1f,1f,1f);
					frame.sprite = api.BattleSpriteManager.GetSprite("Basic", gageId);
					arrow.enabled = true;
					arrow.color = new Color(1f,1f,1f,1f);
					arrow.sprite = api.BattleSpriteManager.GetSprite("Basic",arrowId);
					arrow.transform.localPosition = pos;
				})
				.Append(DOTween.ToAlpha(() => arrow.color, (c) => arrow.color = c, 0f,1f))
				.Join(arrow.transform.DOLocalMoveY(arrowDistance,1f))
				.SetLoops(loop)
				.OnComplete(()=> 
				{
					frame.enabled = false;
					arrow.enabled = false;
				});
		}
	}
}
