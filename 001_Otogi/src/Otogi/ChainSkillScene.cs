/*
 * Shows a spirit's chain skill progress and lets the player switch spirits from a party header.
 * SceneAwake keeps the incoming SpiritDetailScene.Arguments and points the header's top-left
 * button at the home scene. SceneStart then reads those arguments to set up the header, the footer
 * and the first display, so it depends on SceneAwake having run. SetSpiritData is the common path.
 * It builds a details view model from a spirit that is already loaded, or fetches the details from
 * the API by id, and then updates both the navigation character and the chain skill panel.
 */
using System;
using System.Linq;

using DG.Tweening;

using UnityEngine;
using UnityEngine.UI;

using UniRx;

using Otogi.ApiClients;
using Otogi.Models;
using Otogi.SceneData;

namespace Otogi
{
	public class ChainSkillScene : SceneBase
	{
		[SerializeField]
		private ChanSkillSceneFooter footerPanel;

		[SerializeField]
		private ChainSkillScenePanel chainSkillPanel;

		[SerializeField]
		private SceneConstNavigation navigation;

		[SerializeField]
		private Sprite headerSprite;

		[SerializeField]
		private OrganizationUPartiesHeader organizationHeader;

		/// <summary>
		/// Null when the scene context is not SpiritDetailScene.Arguments; header clicks write the
		/// chosen USpiritId and Position back into it.
		/// </summary>
		SpiritDetailScene.Arguments sceneArgs;
		public override void SceneAwake(object context, object result, Transition transition)
		{
			//画面ごとにヘッダーを表示初期化する
			sceneArgs = context as SpiritDetailScene.Arguments;

			var outGameHeaderObj = SingletonMonoBehaviour<OutGameHeader>.Instance;

			//前画面に戻るボタンを付ける
			outGameHeaderObj.SetLeftTopButtonView(string.Empty, this.headerSprite);
			outGameHeaderObj.OnLeftTopButtonClick().Subscribe(_ =>
			{
				//ホームに戻る
				SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.HomeTop, null, new FadeTransition(FadeTransition.Control.Auto), true);
		
			}).AddTo(this);
		}

		public override void SceneStart(Subject<Unit> onSceneInitialized)
		{
			if (sceneArgs != null && sceneArgs.USpiritSlots != null)
			{
				this.organizationHeader.SetupSpirit(sceneArgs.USpiritSlots);
				this.organizationHeader.Select(sceneArgs.Position);
				// A header click records the chosen spirit and position, moves the selection and
				// redisplays from the slot's loaded spirit, so no API call is made.
				this.organizationHeader.OnClickSpiritElement.Subscribe(x =>
				{
					this.sceneArgs.USpiritId = x.Slots.USpirit.Id;
					this.sceneArgs.Position = (int)x.Attribute;
					this.organizationHeader.Select((int)x.Attribute);
					this.SetSpiritData(x.Slots.USpirit.Id, x.Slots.USpirit);
				});
			}

			//フッター初期化
			footerPanel.SetFooterButton(sceneArgs);

			//詳細右画面に必要なデータを取得し、中身の表示
			if (sceneArgs.USpiritSlots != null)
			{
				// Takes the slot whose attribute equals the stored Position; when none matches,
				// uSpirit is null and SetSpiritData fetches by USpiritId instead.
				var uSlot = sceneArgs.USpiritSlots.Where(us => (int)us.Attribute == sceneArgs.Position).FirstOrDefault();
				var uSpirit = uSlot == null ? null : uSlot.USpirit;
				SetSpiritData(sceneArgs.USpiritId, uSpirit, onSceneInitialized);
			}
			else
			{
				SetSpiritData(sceneArgs.USpiritId, null, onSceneInitialized);
			}
		}

		public void SetSpiritData(int uSpiritId, USpiritViewModel uSpirit = null, Subject<Unit> onSceneInitialized = null)
		{
			// Disposes any API request still pending from an earlier call, so a late response for
			// a previous spirit cannot overwrite the current display.
			autoDisposable.Clear();
			if (uSpirit != null)
			{
				var uSpiritDetailViewModel = new USpiritDetailsViewModel()
				{
					Id = uSpirit.Id,
					Fav = uSpirit.Fav,
					Level = uSpirit.Level,
					MSpiritId = uSpirit.MSpiritId,
					Status = uSpirit.Status
				};

				// A skill model is created only for skills present on the source, and absent
				// skills stay null in the details model.
				if (uSpirit.Skill1 != null)
				{
					uSpiritDetailViewModel.Skill1 = new SpiritSkillViewModel3
					{
						Level = uSpirit.Skill1.Level,
						Experience = uSpirit.Skill1.Experience
					};
				}

				if (uSpirit.Skill2 != null)
				{
					uSpiritDetailViewModel.Skill2 = new SpiritSkillViewModel3
					{
						Level = uSpirit.Skill2.Level,
						Experience = uSpirit.Skill2.Experience
					};
				}

				if (uSpirit.Skill3 != null)
				{
					uSpiritDetailViewModel.Skill3 = new SpiritSkillViewModel3
					{
						Level = uSpirit.Skill3.Level,
						Experience = uSpirit.Skill3.Experience
					};
				}

				SetSpiritNavigation(uSpiritDetailViewModel.MSpiritId);
				chainSkillPanel.ShowChainSKillsStatus(uSpiritDetailViewModel, onSceneInitialized);
			}
			else
			{
				// With no local data, details are fetched by id and applied on the main thread;
				// autoDisposable holds the subscription so the next call can cancel it.
				OtogiApiClientCreator.Instance.GetApiClient<USpiritsClient>()
					.GetSpiritDetailsAsync(uSpiritId).ToObservable().ObserveOnMainThread()
					.Subscribe(resp =>
					{
						SetSpiritNavigation(resp.Result.MSpiritId);
						chainSkillPanel.ShowChainSKillsStatus(resp.Result, onSceneInitialized);
					}).AddTo(autoDisposable);
			}
		}

		private void SetSpiritNavigation(int mSpiritId)
		{
			// Shows the navigation character for the master spirit's root id; the indexer needs
			// mSpiritId to exist in MSpirits.
			navigation.ShowNavigationCharacter(MasterDataManager.Instance.MSpirits[mSpiritId].RootMSpiritId).Subscribe().AddTo(this);
		}

		/// <summary>
		/// Holds only the per-call API subscription, kept apart from the scene-lifetime
		/// subscriptions added with AddTo(this).
		/// </summary>
		private CompositeDisposable autoDisposable = new CompositeDisposable();
	}
}
