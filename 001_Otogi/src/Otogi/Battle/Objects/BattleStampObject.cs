/*
 * Runs the in-battle stamp feature: a toggle opens a picker of every battle stamp plus the
 * player's favourites, and clicking one sends it and shows a recharge gauge. Open skins the
 * panels, creates the pop-up pool, wires the toggle and builds the icons through CreateStampList.
 * Each sent stamp is also queued as a StampInfo carrying the local player's name. Draw animates
 * one StampInfo as a floating icon taken from a reusable pool.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Linq;
using System.Collections.Generic;
using Lanvinex.BattleEngine.Api;
using Lanvinex.BattleEngine.Models;
using Otogi.Battle;
using Otogi.ApiClients;
using Newtonsoft.Json;

namespace Otogi.Battle.Objects
{
	/// <summary>
	/// スタンプ
	/// </summary>
	public class BattleStampObject : MonoBehaviour
	{
		[System.Serializable]
		public class Button
		{
			public Toggle toggle;
			public Image frame;
			public Image top;
			public Image gage;
			public Image close;
		}

		[System.Serializable]
		public class List
		{
			public Transform self;
			public Transform content;
			public ItemIcon icon;
			public Image scrollbar;
			public Image handle;
		}

		[System.Serializable]
		public class View
		{
			public Transform self;
			public ItemIcon icon;
		}

		[System.Serializable]
		public class Fav
		{
			public GameObject favStampList;
			public Image frame;
			public Image title;
			public ItemIcon[] favStampIcons;
		}

		[SerializeField] Button button;
		[SerializeField] List list;
		[SerializeField] View view;
		[SerializeField] Image frame;
		[SerializeField] Fav fav;

		/// <summary>
		/// Filled with the local player's name and stamp id on each stamp click; nothing in this
		/// class dequeues it.
		/// </summary>
		public Queue<StampInfo> StampInfoQueue = new Queue<StampInfo>();
		
		/// <summary>
		/// One pooled pop-up; IsActive stays true from Draw until its animation completes, and Draw
		/// only reuses entries where it is false.
		/// </summary>
		private class DrawStamp
		{
			public bool IsActive { get; set; }
			public ItemIcon ItemIcon { get; set; }
			public Image Icon { get; set; }
			public Text UserName { get; set; }
		}

		/// <summary>
		/// Count of pop-ups still animating, which caps Draw at 20 and sets each new pop-up's start
		/// delay.
		/// </summary>
		private int DrawCount { get; set; }
		private ApiFacade apiFacade;
		private List<DrawStamp> DrawStampPool { get; set; }
		private int[] favoriteStampIds;

		/// <summary>
		/// 閉じる
		/// </summary>
		public void Close()
		{
			gameObject.SetActive(false);
		}

		/// <summary>
		/// 開く
		/// </summary>
		public void Open(BattleClientApi api)
		{
			this.gameObject.SetActive(true);

			frame.sprite = api.BattleSpriteManager.GetSprite("Basic", 114);
			button.frame.sprite = api.BattleSpriteManager.GetSprite("Basic", 115);
			button.top.sprite = api.BattleSpriteManager.GetSprite("Basic", 117);
			button.gage.sprite = api.BattleSpriteManager.GetSprite("Basic", 116);
			button.close.sprite = api.BattleSpriteManager.GetSprite("Basic", 113);
			fav.frame.sprite = api.BattleSpriteManager.GetSprite("Basic", 241);
			fav.title.sprite = api.BattleSpriteManager.GetSprite("Basic", 242);
			DrawStampPool = new List<DrawStamp>();

			// The toggle shows or hides the favourites panel, the frame and the full list
			// together.
			button.toggle.onValueChanged.AddListener((bool isOn) =>
			{
				fav.favStampList.SetActive(isOn);
				frame.gameObject.SetActive(isOn);		
				list.self.gameObject.SetActive(isOn);
			});

			CreateStampList();

			// Setting isOn after the listener is attached makes the listener hide the three panels
			// if the toggle was on.
			button.toggle.isOn = false;
			// Assigned after CreateStampList, which is enough because the click closures read
			// apiFacade only when an icon is clicked.
			this.apiFacade = api.ApiFacade;
		}

		public void Draw(StampInfo stampInfo)
		{
			// A 21st pop-up is dropped, not queued.
			if (DrawCount >= 20)
			{
				return;
			}

			// Integer Random.Range excludes its maximum, so x falls in -120..119 and y in
			// -160..159.
			var position = new Vector3(
				Random.Range(-120, 120),
				Random.Range(-160, 160), 0);
			// Reuses the first idle pop-up and instantiates a new one under view.self only when
			// none is idle, so the pool grows to the peak number of simultaneous pop-ups.
			var target = DrawStampPool.FirstOrDefault(ds => !ds.IsActive);
			if (target == null)
			{
				var obj = GameObject.Instantiate(view.icon.gameObject, view.self);
				target = new DrawStamp()
				{
					ItemIcon = obj.GetComponent<ItemIcon>(),
					Icon     = obj.GetComponent<Image>(),
					UserName = obj.transform.GetComponentInChildren<Text>(),
				};
				DrawStampPool.Add(target);
			}

			target.IsActive = true;
			target.ItemIcon.SetItem(ItemType.Stamp, stampInfo.StampId);
			target.Icon.transform.localPosition = position;

			// Start is staggered by 0.2 s per pop-up already running; with two active, the new one
			// waits 0.4 s. It then appears with the sender name, scales up, hops 15 units left,
			// drifts by (-10, 30, 1) over 2.5 s and shrinks to zero.
			DOTween
				.Sequence()
				.AppendInterval(DrawCount * 0.2f)
				.AppendCallback(() =>
				{
					target.Icon.enabled = true;
					target.UserName.text = stampInfo.Sender;
				})
				.Join(target.Icon.transform.DOScale(1, 0.3f).SetEase(Ease.OutBack))
				.Append(target.Icon.transform.DOLocalJump(new Vector3(position.x - 15f, position.y, position.z), -30f, 1, 0.5f))
				.Append(target.Icon.transform.DOLocalMove(new Vector3(-10, 30, 1), 2.5f).SetEase(Ease.OutSine).SetRelative(true))
				.Append(target.Icon.transform.DOScale(0, 0.2f))
				.OnComplete(() =>
				{
					// Resets the entry so the pool can reuse it and frees a slot in DrawCount.
					target.IsActive = false;
					target.Icon.enabled = false;
					target.UserName.text = string.Empty;
					DrawCount--;
				});

			// Incremented after the sequence is built, so the delay above uses the count from
			// before this pop-up.
			DrawCount++;
		}

		/// <summary>
		/// スタンプリストの生成
		/// </summary>
		void CreateStampList()
		{
			foreach (var stamp in Global.BattleMng.StampList)
			{
				// A fresh local each iteration, so each click closure sends its own stamp id.
				var stampId = stamp.MStampId;
				var icon = Object.Instantiate(this.list.icon);
				icon.SetItem(ItemType.Stamp, stampId);
				// SetParent keeps the world transform, so local position and scale are reset to
				// sit correctly in the list layout.
				icon.transform.SetParent(this.list.content);
				icon.transform.localPosition = new Vector3(0, 0, 0);
				icon.transform.localScale = new Vector3(1, 1, 1);
				icon.gameObject.SetActive(true);

				Global.ButtonMng.SetNonEffectAction(icon.gameObject, 0.5f,()=> 
				{
					// Disables the toggle and closes the picker until the gauge tween finishes,
					// then re-enables the toggle, after which the stamp is sent and queued.
					this.button.toggle.enabled = false;
					this.button.toggle.isOn = false;
					this.button.gage.fillAmount = 0;
					Global.TwnMng.FillAmout(this.button.gage.gameObject, 1, 3, () => this.button.toggle.enabled = true);
					this.apiFacade.Action.SendStamp(stampId);
					this.StampInfoQueue.Enqueue(new StampInfo() { Sender = GlobalDataManager.Instance.Atom.Value.Name, StampId = stampId });
				},"click_02");
			
			}
	
		
			if(Global.UserMng.preference.BattleStamps != null)
			{
				// The preference holds a JSON int array; entry i is shown on favStampIcons[i].
				favoriteStampIds = JsonConvert.DeserializeObject<int[]>(Global.UserMng.preference.BattleStamps);
				for (int i = 0; i < favoriteStampIds.Length; i++)
				{
					var icon = this.fav.favStampIcons[i];
					var stampId = favoriteStampIds[i];

					icon.SetItem(ItemType.Stamp, stampId);
					icon.gameObject.SetActive(true);

					Global.ButtonMng.SetNonEffectAction(icon.gameObject, 0.5f, () =>
					{
						this.button.toggle.enabled = false;
						this.button.toggle.isOn = false;
						this.button.gage.fillAmount = 0;
						Global.TwnMng.FillAmout(this.button.gage.gameObject, 1, 3, () => this.button.toggle.enabled = true);
						this.apiFacade.Action.SendStamp(stampId);
						this.StampInfoQueue.Enqueue(new StampInfo() { Sender = GlobalDataManager.Instance.Atom.Value.Name, StampId = stampId });
					}, "click_02");
				}
			}
		}
	}
}
