namespace Otogi
{
    using Otogi.ApiClients;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UniRx;
    using UniRx.Triggers;
    using UnityEngine;

    public class GachaPerformance : MonoBehaviour
	{
		private readonly Dictionary<int, int[]> ArrangementMap = new Dictionary<int, int[]>() {
			{ 1, new[]{ 1 } },
			{ 2, new[]{ 1, 6 } },
			{ 3, new[]{ 1, 4, 8 } },
			{ 4, new[]{ 2, 5, 7, 10 } },
			{ 5, new[]{ 1, 3, 5, 7, 9 } } ,
			{ 6, new[]{ 1, 3, 4, 6, 8, 9 } } ,
			{ 7, new[]{ 1, 3, 4, 5, 7, 8, 9 } },
			{ 8, new[]{ 2, 3, 4, 5, 7, 8, 10, 11 } },
			{ 9, new[]{ 1, 2, 3, 4, 5, 7, 8, 9, 10 } },
			{ 10,new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11} },
		};
		private readonly Dictionary<int, int[]> ArrangementMapRaid = new Dictionary<int, int[]>() {
			{ 1, new[]{ 1 } },
			{ 2, new[]{ 11, 12 } },
			{ 3, new[]{ 1, 4, 8 } },
			{ 4, new[]{ 2, 5, 7, 10 } },
			{ 5, new[]{ 1, 3, 5, 7, 9 } } ,
			{ 6, new[]{ 1, 3, 4, 6, 8, 9 } } ,
			{ 7, new[]{ 1, 3, 4, 5, 7, 8, 9 } },
			{ 8, new[]{ 2, 3, 4, 5, 7, 8, 10, 11 } },
			{ 9, new[]{ 1, 2, 3, 4, 5, 7, 8, 9, 10 } },
			{ 10,new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11} },
		};

		[SerializeField, Tooltip("エフェクト全体の時間の長さ")]
		private float EffectTime = 0f;
		[SerializeField, Tooltip("スキップで飛ぶ中間点の時間")]
		private float[] SkipPoint = null;

		private float[] Thresholds = null;

        public class GachaPerformanceData {
            public ItemType ItemType { get; set; }
            public int ItemId { get; set; }
            public Rarity Rarity { get; set; }
            public string Name { get; set; }
            public int Quantity { get; set; }
            public bool HasBeenSeenBefore { get; set; }

        }

        [SerializeField]
		private GachaEffectIconParts[] iconParts = null;
		[SerializeField]
		private Animator animator = null;
		[SerializeField]
		private AudioSource audioSource = null;

		private int? entryStateHash = null;
		private Animator[] animators = null;

		private Action finishCallback = null;
		private GachaEffectIconParts currentIcon = null;

		public void Play(GachaPerformanceData[] items, GachaPerformanceType performanceType, Action finishCallback = null)
		{
			// 便利なので秒からスキップ位置への割合に予め変換しておく
			if (this.EffectTime == 0 || this.SkipPoint == null)
			{
				this.Thresholds = null;
			}
			else
			{
				this.Thresholds = this.SkipPoint.Select(skip => skip / this.EffectTime).ToArray();
			}

			this.finishCallback = finishCallback;
			var num = items.Length;
			foreach (var icon in iconParts)
			{
				icon.Icon.SetActive(false);
			}
			Dictionary<int, int[]> mapArray = performanceType == GachaPerformanceType.Raid ? ArrangementMapRaid : ArrangementMap;
			for (int i = 0; i < iconParts.Length; i++)
			{
				if (i < num && mapArray.ContainsKey(num))
				{
					currentIcon = iconParts[mapArray[num][i]];
					this.SetIcon(currentIcon, items[i], performanceType);
				}
			}
			this.animators = this.GetComponentsInChildren<Animator>(true);
			if (this.animator == null)
			{
				this.animator = this.animators.First();
			}
			var observables = new List<IObservable<Unit>>();
			foreach (var anim in this.animators)
			{
				observables.Add(PlayGachaEffect(anim));
			}
			if (this.audioSource != null)
			{
				audioSource.time = 0f;
			}
			this.gameObject.SetActive(true);
			Observable.WhenAll(observables).Subscribe(_ => 
			{
				autoDisposable.Clear();
                if (performanceType.Equals(GachaPerformanceType.Sugoroku))
                {
                    Finish();
                }
			}).AddTo(this);
		}

		public IObservable<Unit> PlayGachaEffect(Animator animator)
		{
			var subject = new Subject<Unit>();
			var entryState = animator.GetCurrentAnimatorStateInfo(0);
			animator.Play(entryState.fullPathHash, -1, 0f);
			this.UpdateAsObservable().Select(_ => animator.GetCurrentAnimatorStateInfo(0).normalizedTime).Subscribe(t =>
				{
					if (currentIcon.textMesh != null && t >= 0.23f && !currentIcon.textMesh.gameObject.activeSelf) 
					{
						currentIcon.textMesh.gameObject.SetActive(true);
					}
					if (t >= 1f)
					{
						subject.OnNext(Unit.Default);
						subject.OnCompleted();
					}
				})
				.AddTo(this.autoDisposable);
			return subject;
		}
        private CompositeDisposable autoDisposable = new CompositeDisposable();

		public void Skip()
		{
			var now = animator.GetCurrentAnimatorStateInfo(0);
			var time = now.normalizedTime;
            foreach (var threshold in (this.Thresholds ?? new float[0]).Select((threshold, index) => new { Time = threshold, Index = index }))
			{
				if (time < threshold.Time)
				{
					foreach (var anim in this.animators)
					{
						anim.Play(anim.GetCurrentAnimatorStateInfo(0).fullPathHash, -1, threshold.Time);
						if (currentIcon.textMesh != null && threshold.Time >= 0.23f && !currentIcon.textMesh.gameObject.activeSelf)
						{
							currentIcon.textMesh.gameObject.SetActive(true);
						}
					}
					if (this.audioSource != null)
					{
						this.audioSource.time = Mathf.Min(this.SkipPoint[threshold.Index], this.audioSource.clip.length - 0.01f);
					}
					break;
				}
			}
			if (time >= 0.99f)
			{
				Finish();
			}
		}
		
        #region 演出ピースにガチャアイテムをセットする
		private void SetIcon(GachaEffectIconParts iconParts, GachaPerformanceData itemData, GachaPerformanceType type)
		{
			iconParts.IconRenderer.gameObject.AddComponent<ItemIcon>().SetItem(itemData.ItemType, itemData.ItemId);

			var newIcon = iconParts.newIcon;
			if (newIcon != null)
			{
				newIcon.SetActive(!itemData.HasBeenSeenBefore);
			}
			var premium = iconParts.PremiumEffect;
			if (premium != null)
			{
				premium.SetActive(itemData.Rarity >= Rarity.Rare5);
			}
			var quantityLabel = iconParts.textMesh;
			if (quantityLabel != null)
			{
				if (!string.IsNullOrEmpty(itemData.Name))
				{
					quantityLabel.text = (itemData.Quantity <= 1 ? itemData.Name : $"{itemData.Name}×{itemData.Quantity}");
				}
				quantityLabel.gameObject.SetActive(false);
			}

            // レイドガチャ用でネーム表記を使用する
			if (type == GachaPerformanceType.Raid)
			{
				SetNameLabel(iconParts, itemData, ItemType.Material);
			}

			iconParts.Icon.SetActive(true);
		}
        #endregion

		private void Finish()
		{
			if (this.finishCallback != null)
			{
				this.finishCallback();
			}
			this.gameObject.SetActive(false);
		}

		private void OnDisable()
		{
			autoDisposable.Clear();
		}
        
        /// <summary>
        /// 指定したアイテム種別の時だけ、名前を6文字ごとに改行して名前ラベルに表示する。
        /// </summary>
        private void SetNameLabel(GachaEffectIconParts iconParts, GachaPerformanceData itemData, ItemType itemType)
        {
            var nameLabel = iconParts.nameLabelText;

            if (nameLabel != null && itemType == itemData.ItemType)
            {
                nameLabel.gameObject.SetActive(false);
                if (!string.IsNullOrEmpty(itemData.Name))
                {
                    string result = null;
                    int index = 0;
                    nameLabel.text = itemData.Name;
                    for (int i = 1; i <= nameLabel.text.Length; i++)
                    {
                        var text = nameLabel.text;
                        int remainder = i % 6;
                        if ((remainder == 0) && (nameLabel.text.Length != 6))
                        {
                            result += text.Substring(i - 6, 6) + "\n\n";
                            index++;
                        }
                        if ((i == (nameLabel.text.Length - 1)) && ((nameLabel.text.Length % 6) != 0))
                        {
                            result = result + text.Substring(nameLabel.text.Length - (nameLabel.text.Length - (index * 6)));
                        }
                    }
                    if (result != null)
                    {
                        nameLabel.text = result;
                    }
                    
                }
                nameLabel.GetComponent<MeshRenderer>().sortingOrder = 3;
                nameLabel.gameObject.SetActive(true);
            }
            else if (nameLabel != null)
            {
                nameLabel.text = null;
            }
        }
    }
}
