/*
 * Lets the player adjust BGM, SE and voice volume, each with a slider, a mute button and step
 * buttons. Show copies the current AudioManager volumes into the sliders and labels, then
 * subscribes every control. Each control changes a slider value and calls UpdateVolume, which
 * pushes all three slider values to AudioManager and refreshes the percentage labels from what
 * AudioManager reports. Volumes take effect immediately, and the OK button saves them through
 * SaveVolumeSettings. After saving, OK either closes the window or shows a confirmation dialog,
 * depending on isOkDialog.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using DG.Tweening;
using System;
using Albevio;

namespace Otogi
{
	/// <summary>
	/// 音量調整ウィンドウ
	/// </summary>
	public class SoundSettingsWindow : AnimationWindow
	{
		[SerializeField]
		private Button okButton;

		[SerializeField]
		private Slider bgmSlider;

		[SerializeField]
		private Slider seSlider;

		[SerializeField]
		private Slider voiceSlider;

		[SerializeField]
		private SpriteSwitchButton bgmMuteButton;

		[SerializeField]
		private SoundVariableButtons bgmVriableButtons;

		[SerializeField]
		private SpriteSwitchButton seMuteButton;

		[SerializeField]
		private SoundVariableButtons seVariableButtons;

		[SerializeField]
		private SpriteSwitchButton voiceMuteButton;

		[SerializeField]
		private SoundVariableButtons voiceVariableButtons;

		[SerializeField]
		private Text bgmVolumeText;

		[SerializeField]
		private Text seVolumeText;

		[SerializeField]
		private Text voiceVolumeText;

		/// <summary>
		/// When true, OK leaves the window open and shows a confirmation dialog instead of closing
		/// it.
		/// </summary>
		[SerializeField]
		private bool isOkDialog;

		private const float SOUND_NONE_VALUE = 0f;

		/// <summary>
		/// Amount one increase or decrease press adds to a slider, about 3 on the percentage label;
		/// Unity's Slider clamps the result to its range, so repeated presses stop at the ends.
		/// </summary>
		private const float SOUND_VARIABLE_VALUE = 0.03f;

		private float beforeBgmVolume;

		private float beforeSeVolume;

		private float beforeVoiceVolume;

		public override void Show(Arguments args = null)
		{
			base.Show(args);

			beforeBgmVolume = AudioManager.Instance.Bgm.volume;
			beforeSeVolume = AudioManager.Instance.SE.volume;
			beforeVoiceVolume = AudioManager.Instance.Voice.volume;

			bgmSlider.value = AudioManager.Instance.Bgm.volume;
			seSlider.value = AudioManager.Instance.SE.volume;
			voiceSlider.value = AudioManager.Instance.Voice.volume;

			// Labels show a floored percentage, so a volume of 0.756 displays as 75.
			bgmVolumeText.text = Mathf.FloorToInt(AudioManager.Instance.Bgm.volume * 100f).ToString();
			seVolumeText.text = Mathf.FloorToInt(AudioManager.Instance.SE.volume * 100f).ToString();
			voiceVolumeText.text = Mathf.FloorToInt(AudioManager.Instance.Voice.volume * 100f).ToString();

			// The mute button is shown only while the value is above zero; assigning value in code
			// also raises this event when the value changes, so the step and mute handlers reach
			// it too.
			bgmSlider.OnValueChangedAsObservable().Subscribe(val =>
			{
				bgmMuteButton.SetActive(val > 0);
				UpdateVolume();
			}).AddTo(this);
			seSlider.OnValueChangedAsObservable().Subscribe(val =>
			{
				seMuteButton.SetActive(val > 0);
				UpdateVolume();
			}).AddTo(this);
			voiceSlider.OnValueChangedAsObservable().Subscribe(val =>
			{
				voiceMuteButton.SetActive(val > 0);
				UpdateVolume();
			}).AddTo(this);

			///BGM Slider near ボタン
			bgmMuteButton.OnClickAsObservable().Subscribe(_ =>
			{
				// Zeroes the slider only when the button's ActiveSelf is false, and that zero also
				// reaches the slider handler above.
				if (bgmMuteButton.ActiveSelf == false)
				{
					bgmSlider.value = SOUND_NONE_VALUE;
				}
				UpdateVolume();
			}).AddTo(this);

			///BGM Slider near 数値増加ボタン
			bgmVriableButtons.IncreaseButton.OnClickAsObservableWithEffect().Subscribe(_ =>
			{
				// This assignment already fires the slider handler, so UpdateVolume runs a second
				// time here.
				bgmSlider.value += SOUND_VARIABLE_VALUE;
				UpdateVolume();
			}).AddTo(this);

			///BGM Slider near 数値減少ボタン
			bgmVriableButtons.DecreaseButton.OnClickAsObservableWithEffect().Subscribe(_ =>
			{
				bgmSlider.value -= SOUND_VARIABLE_VALUE;
				UpdateVolume();
			}).AddTo(this);

			///SE Slider near ボタン
			seMuteButton.OnClickAsObservable().Subscribe(_ =>
			{
				if (seMuteButton.ActiveSelf == false)
				{
					seSlider.value = SOUND_NONE_VALUE;
				}
				UpdateVolume();
			}).AddTo(this);

			///SE Slider near 数値増加ボタン
			seVariableButtons.IncreaseButton.OnClickAsObservableWithEffect().Subscribe(_ =>
			{
				seSlider.value += SOUND_VARIABLE_VALUE;
				UpdateVolume();
			}).AddTo(this);

			///SE Slider near 数値減少ボタン
			seVariableButtons.DecreaseButton.OnClickAsObservableWithEffect().Subscribe(_ =>
			{
				seSlider.value -= SOUND_VARIABLE_VALUE;
				UpdateVolume();
			}).AddTo(this);

			///Voice Slider near ボタン
			voiceMuteButton.OnClickAsObservable().Subscribe(_ =>
			{
				if (voiceMuteButton.ActiveSelf == false)
				{
					voiceSlider.value = SOUND_NONE_VALUE;
				}
				UpdateVolume();
			}).AddTo(this);

			///Voice Slider near 数値増加ボタン
			voiceVariableButtons.IncreaseButton.OnClickAsObservableWithEffect().Subscribe(_ =>
			{
				voiceSlider.value += SOUND_VARIABLE_VALUE;
				UpdateVolume();
			}).AddTo(this);

			///Voice Slider near 数値減少ボタン
			voiceVariableButtons.DecreaseButton.OnClickAsObservableWithEffect().Subscribe(_ =>
			{
				voiceSlider.value -= SOUND_VARIABLE_VALUE;
				UpdateVolume();
			}).AddTo(this);

			okButton.OnClickAsObservableWithEffect().Subscribe(_ =>
			{
				{
					// Persists the volumes that UpdateVolume has already applied.
					AudioManager.Instance.SaveVolumeSettings();
				}

				if (isOkDialog == false)
				{
					Close();
				}
				else
				{
					Dialog.Show<OKDialog>(new OKDialog.Arguments("已變更設定。"));
				}
			}).AddTo(this);
		}

		///音量調整
		private void UpdateVolume()
		{
			{
				// All three sliders are pushed on every call, even when only one changed, so
				// AudioManager matches every slider.
				AudioManager.Instance.SetBgmVolume(bgmSlider.value);
				AudioManager.Instance.SetSeVolume(seSlider.value);
				AudioManager.Instance.SetVoiceVolume(voiceSlider.value);
			}
			// Labels read back from AudioManager rather than from the sliders, so they show the
			// volume it actually holds.
			bgmVolumeText.text = Mathf.FloorToInt(AudioManager.Instance.Bgm.volume * 100f).ToString();
			seVolumeText.text = Mathf.FloorToInt(AudioManager.Instance.SE.volume * 100f).ToString();
			voiceVolumeText.text = Mathf.FloorToInt(AudioManager.Instance.Voice.volume * 100f).ToString();
		}

		/// <summary>
		/// Serializable so each channel's increase and decrease buttons can be assigned as a pair
		/// in the inspector.
		/// </summary>
		[Serializable]
		private class SoundVariableButtons
		{
			public Button IncreaseButton;
			public Button DecreaseButton;
		}

		enum SoundType
		{
			Bgm = 0,
			Se = 1,
			Voice = 2,
		}
	}
}
