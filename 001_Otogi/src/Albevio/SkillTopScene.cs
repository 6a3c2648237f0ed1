/*
 * Runs the skill top scene: it wires header and bottom buttons to scene transitions and swaps
 * between the skill top panel and the skill enhance panel within the scene. Opening the enhance
 * panel queues one undo action in backButtonQueue. The back button and CallBackButton run that
 * action before any scene change. Each panel's Enhanceable property drives whether its button can
 * be pressed. SceneAwake wires everything and then initializes the top panel, and SceneStart
 * reports the scene ready after a short delay.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Albevio.ApiClients;
using Otogi;


namespace Albevio
{
	public class SkillTopScene : SceneBase
	{
		[SerializeField]
		private Button backButton = null;

		[SerializeField]
		private Button monsterButton = null;

		[SerializeField]
		private Button skillButton = null;

		[SerializeField]
		private Button metempsychosisButton = null;

		[SerializeField]
		private Button spiritButton = null;

		[SerializeField]
		private Button spiritMetempsychosisButton = null;

		[SerializeField]
		private Button sellButton = null;

		[SerializeField]
		private Button sortButton = null;

		[SerializeField]
		private SkillTopPanel skillTopPanel = null;

		[SerializeField]
		private SkillEnhancePanel skillEnhancePanel = null;

		[SerializeField]
		private Button baseSelectButton = null;

		[SerializeField]
		private Button enhanceEnterButton = null;

		[SerializeField]
		private MonsterSortManager sortManager = null;

		[SerializeField]
		private Sprite[] headerSprites = null;
		/// <summary>
		/// Pending in-scene back steps; at most one is queued, by baseSelectButton.
		/// </summary>
		private Queue<Action> backButtonQueue = new Queue<Action>();

		public SkillHelpPanelWindow HelpPopUp;

		public override void SceneAwake(object context, object result, Transition transition)
		{
			MonsterListScene.SelectedType = ItemType.UMonster;

			var outGameHeader = OutGameHeader.Instance;
			// headerSprites needs at least two entries: index 0 for the left top button and index
			// 1 for the title.
			outGameHeader.SetLeftTopButtonView(string.Empty, headerSprites[0]);
			outGameHeader.SetTitle(string.Empty, headerSprites[1]);

			outGameHeader.OnLeftTopButtonClick().Subscribe(_ =>
			{
				SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.HomeTop, null, new FadeTransition(FadeTransition.Control.Auto), true);
			}).AddTo(this);
			// もどるボタン
			backButton.OnClickAsObservableWithEffect().Subscribe(_ =>
			{
				// An in-scene step is undone first; the back button leaves the scene only when the
				// queue is empty.
				if (backButtonQueue.Count != 0)
				{
					backButtonQueue.Dequeue()();
					return;
				}
				SceneChanger.Instance.Prev(null, new FadeTransition(FadeTransition.Control.Auto));
			}).AddTo(this);
			// モンスターに戻るボタン
			monsterButton.OnClickAsObservableWithEffect().Subscribe(_ =>
			{
				// Reloads this same scene.
				SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.SkillTop, null, new FadeTransition(FadeTransition.Control.Auto), false);
			}).AddTo(this);

			// スキル強化画面に行くボタン
			skillButton.OnClickAsObservableWithEffect().Subscribe(_ =>
			{
				SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.Skill, null, new FadeTransition(FadeTransition.Control.Auto), false);

			}).AddTo(this);

			// 自身のスキル人格交代ボタン
			metempsychosisButton.OnClickAsObservableWithEffect().Subscribe(_ =>
			{
				SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.SkillMetempsychosis, null, new FadeTransition(FadeTransition.Control.Auto), false);

			}).AddTo(this);

			// 精霊にスキル付与画面に行くボタン
			spiritButton.OnClickAsObservableWithEffect().Subscribe(_ =>
			{
				SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.SpiritSkill, null, new FadeTransition(FadeTransition.Control.Auto), false);
			}).AddTo(this);

			// 精霊のスキル人格交代ボタン
			spiritMetempsychosisButton.OnClickAsObservableWithEffect().Subscribe(_ =>
			{
				SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.SpiritReincarnation, null, new FadeTransition(FadeTransition.Control.Auto), false);
			}).AddTo(this);

			// 選択画面に行くボタン
			baseSelectButton.OnClickAsObservableWithEffect().Subscribe(_ =>
			{
				skillTopPanel.gameObject.SetActive(false);
				skillEnhancePanel.gameObject.SetActive(true);
				// Hands the skill selected on the top panel to the enhance panel; this button is
				// interactable only while the top panel's Enhanceable is true.
				skillEnhancePanel.Initialize(skillTopPanel.SelectedUMonsterDetailUSkill);
				enhanceEnterButton.gameObject.SetActive(true);
				baseSelectButton.gameObject.SetActive(false);
				sortButton.gameObject.SetActive(false);
				// The guard keeps repeated presses from queuing more than one undo step.
				if (backButtonQueue.Count == 0)
				{
					backButtonQueue.Enqueue(() =>
					{
						// Restores the top panel view by reversing each visibility change made on
						// entry.
						skillTopPanel.gameObject.SetActive(true);
						skillEnhancePanel.gameObject.SetActive(false);
						enhanceEnterButton.gameObject.SetActive(false);
						baseSelectButton.gameObject.SetActive(true);
						sortButton.gameObject.SetActive(true);
					});
				}
			}).AddTo(this);

			// 強化ボタン
			enhanceEnterButton.OnClickAsObservableWithEffect().Subscribe(_ =>
			{
				skillEnhancePanel.Enter();
			}).AddTo(this);
			// 合成屋に行くボタン
			sellButton.OnClickAsObservableWithEffect().Subscribe(_ =>
			{
				SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.Sell, null, new FadeTransition(FadeTransition.Control.Auto), true);
			}).AddTo(this);

			sortButton.OnClickAsObservableWithEffect().Subscribe(_ =>
			{
				// Re-sorts the list before the sort manager opens.
				skillTopPanel.InitializedSorte();
				sortManager.gameObject.SetActive(true);
			});

			// ReactiveProperty pushes its current value on subscribe, so each button starts in
			// step with its panel, for example non-interactable before any skill is shown.
			skillEnhancePanel.Enhanceable.Subscribe(enabled =>
			{
				enhanceEnterButton.interactable = enabled;
			}).AddTo(this);

			skillTopPanel.Enhanceable.Subscribe(enabled =>
			{
				baseSelectButton.interactable = enabled;
			}).AddTo(this);

			// 下のViewの初期化処理
			skillTopPanel.Initialize();

		}
		public override void SceneStart(Subject<Unit> onSceneInitialized)
		{
			// Waits 0.2 seconds, then signals initialization once and completes the subject.
			Observable.Timer(TimeSpan.FromSeconds(0.2)).Subscribe(_ =>
			{
				onSceneInitialized.OnNext(Unit.Default);
				onSceneInitialized.OnCompleted();
			}).AddTo(this);
		}

		/// <summary>
		/// Runs the same in-scene undo as the back button, but does nothing on an empty queue
		/// instead of leaving the scene.
		/// </summary>
		public void CallBackButton()
        {
			if (backButtonQueue.Count != 0)
			{
				backButtonQueue.Dequeue()();
				return;
			}
		}
	}
}
