/*
 * Draws a skill gauge made of several fill images, each with a matching stack image that shows
 * when that gauge is full. Initialized assigns the sprites, then loads three effect prefabs and
 * instantiates them under obj. SetGage animates the gauges one after another toward the point
 * values in its arguments. CheckAction, Execute and Initialize share isActive: the skill can be
 * triggered only while isActive is false and at least one gauge is full, Execute sets the flag and
 * shows the wait and activate effects, and Initialize clears both.
 */
using System;
using Albevio;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Otogi.Battle.Managements;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Battle.Objects
{
    public class BattleChainSkillObject : MonoBehaviour
	{
		[SerializeField]
        private GameObject obj;
		
		[SerializeField]
		private Image bottom;

		[SerializeField]
		private Image[] gages;

		[SerializeField]
		private Image[] stacks;

		[SerializeField]
		private Image top;

		[SerializeField]
		private GameObject action;

		[SerializeField]
		private EffectData FullEffectData;

		[SerializeField]
		private EffectData WaitEffectData;

		[SerializeField]
		private EffectData ActiveEffectData;

		/// <summary>
		/// This is set by Execute and cleared by Initialize, and while it is set CheckAction
		/// refuses a new action.
		/// </summary>
		private bool isActive;

		/// <summary>
		/// This holds the inspector position and scale for one effect. Obj is replaced by the
		/// instance that SetEffectData creates.
		/// </summary>
		[Serializable]
		private class EffectData
		{
			public GameObject Obj;
			public Vector2    Position;
			public Vector3    Scale;
		}

		/// <summary>
		/// Each entry describes one gauge by index. SetGage reads MaxPoints and CurrentPoints, and
		/// it sets IsActive to false on every entry it receives.
		/// </summary>
		public class GageArgs
		{
			public bool IsActive { get; set; }

			public int Level { get; set; }

			public int MaxPoints { get; set; }

			public int CurrentPoints { get; set; }

			public bool IsReady { get; set; }
		}

		#region public関数

		/// <summary>
		/// 初期化
		/// </summary>
        public void Initialized(Managements.BattleSpriteManager battleSpriteManager)
		{
			bottom.sprite = battleSpriteManager.GetSprite("Basic", BattleSpriteManager.BasicAtlas.CHAINBAR_BOTTOM2);
			top.sprite = battleSpriteManager.GetSprite("Basic", BattleSpriteManager.BasicAtlas.CHAINBAR_TOP2);

			var stackAtlases = new[]
			                   {
				                   BattleSpriteManager.BasicAtlas.CHAINBAR_MAINGAGE_IN1,
				                   BattleSpriteManager.BasicAtlas.CHAINBAR_MAINGAGE_IN2,
				                   BattleSpriteManager.BasicAtlas.CHAINBAR_MAINGAGE_IN3,
			                   };
			
			var stack2Atlases = new[]
			                    {
				                    BattleSpriteManager.BasicAtlas.CHAINBAR_INGAGE1,
				                    BattleSpriteManager.BasicAtlas.CHAINBAR_INGAGE2,
				                    BattleSpriteManager.BasicAtlas.CHAINBAR_INGAGE3,
			                    };
			
			// This loop fills three entries, so gages and stacks each need at least three
			// elements.
			for (var i = 0; i < stackAtlases.Length; i++)
			{
				gages[i].sprite  = battleSpriteManager.GetSprite("Basic", stackAtlases[i]);
				stacks[i].sprite = battleSpriteManager.GetSprite("Basic", stack2Atlases[i]);
			}
			
			// The effect fields get their instances only after all three loads have finished.
			// Until then, SetGage, Initialize and Execute would touch the serialized Obj values
			// instead.
			Observable.WhenAll(
				           Global.ResourceMng.LoadEffectAssets("effect/etc/button_full"),
				           Global.ResourceMng.LoadEffectAssets("effect/etc/push_wait"),
				           Global.ResourceMng.LoadEffectAssets("effect/etc/button_activate"))
			           .Do(_ =>
			               {
				               SetEffectData(FullEffectData,     "button_full");
				               SetEffectData(WaitEffectData,     "push_wait");
				               SetEffectData(ActiveEffectData, "button_activate");
			               })
			           .Subscribe(_ => { })
			           .AddTo(this);

			// This indexes stacks by the length of gages, so stacks must be at least as long as
			// gages.
			for (var i = 0; i < gages.Length; i++)
			{
				gages[i].fillAmount   = 0;
				stacks[i].enabled = false;
			}
		}

		public Button ActionAsObservable()
		{
			return action.GetComponent<Button>();
		}

		public bool GetActive()
		{
			return isActive;
		}

		/// <summary>
        /// バインドエフェクト
        /// </summary>
        public void BoundEffect()
		{
			obj.transform.localScale = new Vector3(1, 1, 1);

			// From makes the scale start at 0.8 and tween back to 1 over 0.4 s. Setting the scale
			// to 1 first fixes the end value even if a previous bounce is still running.
			obj.transform.DOScale(0.8f, 0.4f)
			   .From();
		}

		/// <summary>
		/// ゲージのセット
		/// </summary>
        public IObservable<Unit> SetGage(GageArgs[] arguments)
		{
			// Recovers the points currently shown from each gauge's fill. For example, a fill of
			// 0.5 with MaxPoints 10 counts as 5, truncated to an int.
			var preTotalPoints = 0;
			for (var i = 0; i < arguments.Length; i++)
			{
				preTotalPoints += (int)(gages[i].fillAmount * arguments[i].MaxPoints);
			}

			var totalPoints = 0;
			foreach (var argument in arguments)
			{
				totalPoints += argument.CurrentPoints;
			}

			// When the total is unchanged, nothing animates and the caller gets an immediate Unit.
			if (preTotalPoints == totalPoints)
				return Observable.ReturnUnit();

			var isDecrease = preTotalPoints > totalPoints;

			foreach (var param in arguments)
				param.IsActive = false;

			var sequences = new List<IObservable<Unit>>();

			for (var i = 0; i < arguments.Length; i++)
			{
				// The cast avoids integer division. For example, CurrentPoints 7 and MaxPoints 10
				// give a fill of 0.7.
				var endValue = (float)arguments[i].CurrentPoints / arguments[i].MaxPoints;

				var index = i;
				sequences.Add(gages[i]
					              .FillAnimation(endValue, 0.25f)
					              .Do(_ =>
					                  {
						                  
						                  // The full effect plays only when a gauge reaches full
						                  // and its stack image was not yet showing, so it fires
						                  // once per fill. Turning the effect off and on restarts
						                  // it.
						                  if (endValue >= 1f && !stacks[index].enabled)
						                  {
							                  FullEffectData.Obj.SetActive(false);
							                  FullEffectData.Obj.SetActive(true);
						                  }
						                  

						                  stacks[index].enabled = arguments[index].CurrentPoints == arguments[index].MaxPoints;
					                  }));
			}

			// When points drop, the last gauge empties first. When they rise, gauges fill from the
			// first one.
			if (isDecrease)
			{
				sequences.Reverse();
			}

			// Each SelectMany subscribes to the next gauge's animation only after the previous one
			// emits, so the gauges animate in sequence rather than together.
			IObservable<Unit> result = Observable.ReturnUnit();
			foreach (var observable in sequences)
			{
				result = result.SelectMany(observable);
			}

			return result;
        }
		
		/// <summary>
		/// 初期化
		/// </summary>
		public void Initialize()
		{
			WaitEffectData.Obj.SetActive(false);
			ActiveEffectData.Obj.SetActive(false);
			isActive = false;
		}

		/// <summary>
		/// 実行する
		/// </summary>
		public void Execute()
		{
			isActive = true;
			WaitEffectData.Obj.SetActive(true);
			ActiveEffectData.Obj.SetActive(true);
		}

		/// <summary>
        /// 実行できるかチェックする
        /// </summary>
        public bool CheckAction()
		{
			// The skill is allowed only while no action is running and at least one gauge shows a
			// full fill.
			if (isActive) return false;

			if (!gages.Any(g => g.fillAmount >= 1.0f)) return false;

			return true;
        }

		#endregion

		#region privateメソッド

		/// <summary>
        /// エフェクトデータの設定
        /// </summary>
        private void SetEffectData(EffectData ed, string effectName)
		{
			// The effect is parented under obj, so BoundEffect's scale bounce carries the effect
			// with it.
			ed.Obj = Instantiate(Global.ResourceMng.KeepBattleEffect[effectName], obj.transform);

			ed.Obj.transform.localPosition = ed.Position;
			ed.Obj.SetActive(false);

			if (ed.Obj.GetComponent<AudioSource>())
			{
				ed.Obj.GetComponent<AudioSource>().volume = AudioManager.Instance.SE.volume;
			}

			// GetComponentsInChildren includes the root's own Transform, so the root and every
			// child get the same local scale.
			foreach (var t in ed.Obj.GetComponentsInChildren<Transform>())
			{
				t.localScale = ed.Scale;
			}
		}

		#endregion
	}
}
