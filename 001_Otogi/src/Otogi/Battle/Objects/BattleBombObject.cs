/*
 * Shows a countdown icon with a turn number. While active, Update pulses the icon's scale every
 * frame. Set picks the pulse speed and the text colour from the turns left. Delete plays a
 * fade-out and then hides the object, and InitializedParameter undoes that fade so the same object
 * can be shown again.
 */
using System;
using DG.Tweening;
using Otogi.Battle.Managements;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace Otogi.Battle.Objects
{
    public class BattleBombObject : MonoBehaviour
	{
		[SerializeField] private Image icon;

		[SerializeField] private Text count;

		#region パラメーター

		/// <summary>
		/// アニメーションが有効かどうか
		/// </summary>
		private bool isActive;

		/// <summary>
		/// 拡大速度
		/// </summary>
		private float add = 0.0005f;
		
		/// <summary>
		/// 方向
		/// </summary>
		private int diraction = 1;
		
		/// <summary>
		/// 拡大
		/// </summary>
		private Vector3 scale = new Vector3(1, 1, 1);

		#endregion

		#region Unityイベント

		/// <summary>
		/// 更新時に呼ばれる
		/// </summary>
		private void Update()
		{
			// Delete clears isActive, so this stops the pulse and lets the fade-out tween alone
			// drive the icon's scale.
			if (!isActive) return;

			scale.x += add * diraction;
			scale.y += add * diraction;

			// The scale swings between about 1.0 and 1.1. At add 0.0005 one half-swing takes about
			// 200 frames, and at 0.007 (one turn left) about 15, so the pulse quickens as the
			// count drops.
			if (scale.x > 1.1f) diraction = -1;
			if (scale.x < 1.0f) diraction = 1;

			icon.transform.localScale = scale;
		}

		#endregion

		#region public関数

		/// <summary>
		/// 初期化
		/// </summary>
		public void Initialize(BattleSpriteManager sm)
		{
			icon.sprite = sm.GetSprite("Basic", BattleSpriteManager.BasicAtlas.KAKUSIN);
		}

		/// <summary>
		/// Resets every animation field and both colours, which Delete faded to zero alpha. Set
		/// runs last so the pulse speed matches the turn count.
		/// </summary>
		public void InitializedParameter(int turn, Vector3 position)
		{
			isActive = true;
			add = 0.0005f;
			diraction = 1;
			scale = new Vector3(1, 1, 1);
			icon.transform.localScale = new Vector3(1,1,1);
			icon.color = new Color(1, 1, 1, 1);
			count.color = new Color(1, 1, 1, 1);
			transform.localPosition = position;
			transform.localScale = new Vector3(1, 1, 1);
			gameObject.SetActive(true);
			Set(turn);
		}

		public void Set(int turn)
		{
			count.text = turn.ToString();

			add = add = 0.0005f;
			count.color = Color.white;

			// With two turns left, the pulse is faster and the text is red. Any value other than 1
			// or 2 keeps the slow white default.
			if (turn == 2)
			{
				add = 0.003f;
				count.color = Color.red;
			}

			if (turn == 1)
			{
				add = 0.007f;
				count.color = Color.red;
			}
		}

		/// <summary>
		/// The fade starts only when the observable is subscribed. A single Unit arrives after the
		/// 0.8 s tween ends and the object is hidden.
		/// </summary>
		public IObservable<Unit> Delete()
		{
			return Observable.Create<Unit>(_ =>
			{
				count.text = "0";
				isActive   = false;
				icon.transform.localScale = new Vector3(1,1,1);

				DOTween.Sequence()
					.Join(icon.transform.DOScale(new Vector3(2, 2, 2), 0.8f))
					.Join(DOTween.ToAlpha(() => icon.color, c => icon.color = c, 0.0f, 0.8f))
					.Join(DOTween.ToAlpha(() => count.color, c => count.color = c, 0.0f, 0.8f))
					.OnComplete(() =>
					            {
						            gameObject.SetActive(false);
						            _.OnNext(Unit.Default);
						            _.OnCompleted();
					            });

				return Disposable.Empty;
			});
		}

		#endregion
	}
}
