/*
 * Publishes the first instance created through the static Instance property and passes fade
 * requests on to its serialized FadePanel.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

/// <summary>
/// 単体シーンで利用するフェードパネル。
/// 全シーンで一つだけ利用できる。
/// 別シーンに遷移した時に自動的に削除される。
/// </summary>
public class SceneFadePanel : MonoBehaviour {
	private static SceneFadePanel instance;
	public static SceneFadePanel Instance {
		get {
			return instance;
		}
	}

	[SerializeField]
	private FadePanel fadePanel;

	public void Awake() {
		if (instance == null) {
			instance = this;
		} else {
			Debug.LogError("SceneFadePanelを複数生成しようとした。");
		}
	}

	// フェードイン
	public void FadeIn(Action completedCallback) {
		fadePanel.FadeIn(completedCallback);
	}

	// フェードアウト
	public void FadeOut(Action completedCallback) {
		fadePanel.FadeOut(completedCallback);
	}
}
