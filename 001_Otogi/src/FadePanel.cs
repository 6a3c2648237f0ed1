/*
 * Animates the alpha of an Image over 0.1 seconds. FadeIn goes from opaque to transparent and then
 * hides the panel, and FadeOut goes from transparent to opaque and leaves the panel shown. A start
 * call is ignored with a warning unless the panel is idle. Each completion callback runs when
 * Update sees the status return to Wait.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class FadePanel : MonoBehaviour {
	private enum Status {
		Wait,
		FadeIn,
		FadeOut
	} 

	// フェードアニメーション時間
	private const float AnimationTime = 0.1f;

	[SerializeField]
	private Image fillImage;

	private Status status;
	private float waitSecond;

	// フェードイン完了時のコールバック
	private Action fadeInCompletedCallback;
	// フェードアウト完了時のコールバック
	private Action fadeOutCompletedCallback;

	// Use this for initialization
	void Start () {
		fillImage = gameObject.GetComponent<Image>();
		gameObject.SetActive(false);
	}

	// フェードイン
	public void FadeIn(Action completedCallback) {
		if (status != Status.Wait) {
			Debug.LogWarning("フェード処理実行中にFadeInが呼ばれた。");
			return;
		}
		this.fadeInCompletedCallback = completedCallback;

		status = Status.FadeIn;
		waitSecond = 0;
		SetAlpha(1);

		gameObject.SetActive(true);
	}

	// フェードアウト
	public void FadeOut(Action completedCallback) {
		if (status != Status.Wait) {
			Debug.LogWarning("フェード処理実行中にFadeOutが呼ばれた。");
			return;
		}
		this.fadeOutCompletedCallback = completedCallback;

		status = Status.FadeOut;
		waitSecond = 0;
		SetAlpha(0);
			
		gameObject.SetActive(true);
	}

	// 任意のアルファ値を設定する
	private void SetAlpha(float a) {
		Color color = fillImage.color;
		color.a = a;
		fillImage.color = color;
	}

	// 指定したアルファ値までアニメーションさせる
	private void AnimationAlpha(float targetAlpha) {
		waitSecond += Time.deltaTime;
		if (waitSecond < AnimationTime) {
			float dir = fillImage.color.a < targetAlpha ? 1 : -1;
			// For FadeIn, alpha starts at 1, which is above the target of 0, so dir is -1 and
			// alpha is 1 - w/0.1; at w = 0.05 that gives 0.5. FadeOut gives w/0.1.
			SetAlpha(1 - targetAlpha + waitSecond / AnimationTime * dir);
		}
		else {
			SetAlpha(targetAlpha);
			status = Status.Wait;
		}
	}

	// Update is called once per frame
	void Update () {
		switch (status) {
		case Status.FadeIn:
			AnimationAlpha(0);
			// AnimationAlpha sets Wait on the frame the time runs out, and that is the only signal
			// that the fade has finished.
			if (status == Status.Wait) {
				if (fadeInCompletedCallback != null) {
					fadeInCompletedCallback ();
				}
				gameObject.SetActive(false);
			}
			break;
		case Status.FadeOut:
			AnimationAlpha(1);
			if (status == Status.Wait) {
				if (fadeOutCompletedCallback != null) {
					fadeOutCompletedCallback ();
				}
			}
			break;
		}
	}
}
