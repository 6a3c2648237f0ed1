/*
 * Shows a modal asking whether to leave the equipment page and returns the chosen Result as an
 * awaitable task. Each button closes the window and writes its Result into a nullable reactive
 * property. The method awaits the first non-null value and returns it.
 */
using System;
using System.Threading.Tasks;
using OtogiNativeLibrary;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
	public class DungeonConfirmMoveFromEquipmentPageWindow : AnimationWindow
	{
		public enum Result
		{
			/// <summary>
			/// 「別のページを見る」
			/// （装備ページから抜ける）
			/// </summary>
			MoveOtherPage,

			/// <summary>
			/// 「装備ページに留まる」
			/// （モーダルを閉じるだけ）
			/// </summary>
			StayEquipmentPage,
		}

		[SerializeField] private Button moveOtherPageButton;
		[SerializeField] private Button stayEquipmentPageButton;

		void Awake()
		{
			transform.localScale = Vector3.zero;
		}

		public override void Show(Arguments args)
		{
			throw new NotSupportedException();
		}

		public async Task<Result> ShowAwaitableWindow()
		{
			base.Show(null);
			// Starts as null so the wait below can tell "no choice yet" apart from a real Result.
			var result = new ReactiveProperty<Result?>();

			moveOtherPageButton.OnClickAsObservableWithEffect()
				.TakeUntilDisable(this)
				.Take(1)
				.Subscribe(_ =>
				{
					Close();
					result.Value = Result.MoveOtherPage;
				})
				.AddTo(this);

			stayEquipmentPageButton.OnClickAsObservableWithEffect()
				.TakeUntilDisable(this)
				.Take(1)
				.Subscribe(_ =>
				{
					Close();
					result.Value = Result.StayEquipmentPage;
				})
				.AddTo(this);

			// SkipWhile drops the initial null, and awaiting the UniRx observable finishes once
			// Take(1) has passed the first chosen value, so the Value.Value read below is not
			// null.
			await result
				.SkipWhile(r => !r.HasValue)
				.Take(1);

			return result.Value.Value;
		}
	}
}
