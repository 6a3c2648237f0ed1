/*
 * Shows an animated confirmation window with OK and cancel buttons, and on a click closes the
 * window and then runs the caller's matching callback.
 */
using System;
using OtogiNativeLibrary;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
	public class DungeonConfirmApplyEquipmentWindow : AnimationWindow
	{
		[SerializeField] private Button okButton;
		[SerializeField] private Button cancelButton;

		void Awake()
		{
			transform.localScale = Vector3.zero;
		}

		public override void Show(Arguments args)
		{
			// Only the callback overload is supported, so the argument-based entry point is
			// blocked.
			throw new NotSupportedException();
		}

		public void Show(Action okButtonCallback, Action cancelButtonCallback)
		{
			base.Show(null);

			// Take(1) limits each button to its first click per Show, and TakeUntilDisable ends
			// the subscription once the window is disabled.
			okButton.OnClickAsObservableWithEffect()
				.Take(1)
				.TakeUntilDisable(this)
				.Subscribe(_ =>
				{
					Close();
					okButtonCallback();
				})
				.AddTo(this);

			cancelButton.OnClickAsObservableWithEffect()
				.Take(1)
				.TakeUntilDisable(this)
				.Subscribe(_ =>
				{
					Close();
					cancelButtonCallback();
				})
				.AddTo(this);
		}
	}
}
