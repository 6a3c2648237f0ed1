/*
 * Drives a scratch-card gacha panel. SetInitializeData positions the panel, loads each square's
 * sprite (the prize icon if the square is already opened, otherwise the foil sprite) and wires the
 * button, server and animation streams. StartScratch then blocks the UI, moves the panel into the
 * Scratch state and plays the card effect, returning a stream that fires when the round ends.
 * Clicking an unopened square asks for confirmation, calls the scratch API, swaps in the prize
 * icon and plays the scratch effect; the clear button then plays the end effect, shrinks the panel
 * back to Display and lists the received items. Animators and particles are frozen by Show and
 * restored to their recorded speeds by Play, and SetInitializeData must run before StartScratch
 * because it creates the completion subject.
 */
using Otogi;
using Albevio.ApiClients;
using Otogi.ApiClients;
using Otogi.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class ScratchGachaHandler : MonoBehaviour
{
    [SerializeField]
    private Button clearButton;

    [SerializeField]
    private Button[] buttons;

    [SerializeField]
    private Animator playAnimator;

    [SerializeField]
    private GameObject background;

    [SerializeField]
    private Image scratchCard;

    [SerializeField]
    private Sprite scratchGingamiSprite;

    [SerializeField]
    private SpriteRenderer scratchEffectCardIcon;

    [SerializeField]
    private SpriteRenderer scratchEffectIcon;

    [SerializeField]
    private SpriteRenderer scratchEffectIconBlur;

    /// <summary>刮刮樂</summary>
    public enum PlayType
    {
        scratch_effect = 1,
        card_effect = 2,
        scratch_effect_end = 3,
    }

    public enum ScratchStatus
    {
        Default = 0,
        ScratchWait = 1,
        Scratch = 2,
        ScratchEnd = 3,
    }

    private enum States
    {
        None,
        Display,
        Scratch,
    }

    /// <summary>
    /// Must be assigned before a win that has received items is cleared, because the item popup is
    /// shown through this window.
    /// </summary>
    public TextsScrollWindow TextsScrollWindow { set { this.textsScrollWindow = value; } }

    private TextsScrollWindow textsScrollWindow;

    private InitializeData initializeData;

    private GachaInfoViewModel gachaModel;

    private Animator[] animators;

    private ParticleSystem[] particleSystems;

    /// <summary>
    /// Keyed by each component's hash code and filled once at setup, so Play can undo the zero
    /// speeds that Show applies.
    /// </summary>
    private Dictionary<int, float> normalizeAnimatorSpeed;

    private Dictionary<int, float> normalizeParticleSpeed;

    /// <summary>
    /// Created anew by each SetInitializeData run. It emits one value and completes, either when
    /// the scratch API returns no result or after the item popup closes.
    /// </summary>
    private Subject<Unit> scratchCompleted;

    private CompositeDisposable autoDisposable;

    /// <summary>
    /// Latest server result, read later by the clear button handler to build the item list.
    /// </summary>
    private GachaResultViewModel scratchResult;

    /// <summary>
    /// Zero-based index of the button just scratched; the clear handler shows that button again.
    /// </summary>
    private int scratchOrder;

    private Dictionary<PlayType, string> animationNames ;

    /// <summary>
    /// Set by Play. Once it reaches ScratchEnd, further clear button presses are filtered out.
    /// </summary>
    private ScratchStatus scratchStatus;

    /// <summary>
    /// Square clicks pass only in Scratch. GoToState sets this only after its tweens finish, so
    /// clicks during the 0.2 second move are dropped.
    /// </summary>
    private States currentState;

    /// <summary>
    /// Maps each PlayType to the animator state name and child object name that Play uses. All
    /// three entries must stay present, or the lookups in Play throw.
    /// </summary>
    public ScratchGachaHandler()
    {
        this.normalizeAnimatorSpeed = new Dictionary<int, float>();
        this.normalizeParticleSpeed = new Dictionary<int, float>();
        this.autoDisposable = new CompositeDisposable();

        this.animationNames = new Dictionary<PlayType, string>();
        this.animationNames.Add(PlayType.card_effect, "card_effect");
        this.animationNames.Add(PlayType.scratch_effect, "scratch_effect");
        this.animationNames.Add(PlayType.scratch_effect_end, "scratch_effect_end");
    }

    public void SetInitializeData(GachaInfoViewModel model, InitializeData data)
    {
        // Setup runs only once. A second run would add duplicate keys to the speed dictionaries,
        // and Dictionary.Add would throw.
        if (this.initializeData != null)
        {
            // already initialized.
            return;
        }

        this.autoDisposable.Clear();

        this.scratchCompleted = new Subject<Unit>().AddTo(this.autoDisposable);

        this.initializeData = data;
        this.gachaModel = model;
        this.transform.localPosition = this.initializeData.position;
        this.transform.localScale = this.initializeData.size;

        // Gathered once; Show and Play iterate exactly these arrays.
        this.animators = this.gameObject.GetComponentsInChildren<Animator>();
        this.particleSystems = this.gameObject.GetComponentsInChildren<ParticleSystem>();
        this.background.SetActive(false);
        this.scratchStatus = ScratchStatus.Default;

        foreach (var animator in animators)
        {
            this.normalizeAnimatorSpeed.Add(animator.GetHashCode(), animator.speed);
        }

        foreach (var particle in particleSystems)
        {
            this.normalizeParticleSpeed.Add(particle.GetHashCode(), particle.playbackSpeed);
        }

        var buttonStreams = new List<IObservable<int>>();
        var loadStreams = new List<IObservable<Unit>>();
        for (int i = 0; i < this.buttons.Length; i++)
        {
            var button = this.buttons[i];
            // Orders are one-based: index 0 maps to square Order 1, and the scratch step later
            // subtracts 1 to get the index back.
            var buttonOrder = i + 1;
            button.gameObject.SetActive(true);
            // Maps each click to its order and drops clicks outside the Scratch state or on
            // squares already opened. ThrottleFirst then passes the first click and ignores
            // further clicks from the same button for one second.
            var turnOverButtonStream = button.OnClickAsObservableWithEffect()
                .Select(_ => buttonOrder)
                .Where(order => this.currentState == States.Scratch)
                .Where(order =>
                {
                    var b = this.gachaModel.ScratchGacha.CurrentRoundSquares.First(s => s.Order == order);
                    return b.IsOpened == false;
                })
                .ThrottleFirst(TimeSpan.FromSeconds(1d));

            buttonStreams.Add(turnOverButtonStream);

            var d = this.gachaModel.ScratchGacha.CurrentRoundSquares.First(s => s.Order == buttonOrder);
            // Opened squares download their prize icon by URI; unopened ones get the foil sprite
            // at once through Observable.Return.
            var loadButtonStream = d.IsOpened ? LoadButtonSprite(d.ReceivedPrize.IconResourceUri) : Observable.Return(scratchGingamiSprite);

            var stream = loadButtonStream
                .Do(sprite => button.GetComponent<Image>().sprite = sprite)
                .AsUnitObservable();
            loadStreams.Add(stream);
        }

        // 全部载入成功
        Observable.WhenAll(loadStreams)
            .Subscribe(_ =>
            {
                this.Show();
            })
            .AddTo(this.autoDisposable);

        // merge
        Observable.Merge(buttonStreams)
            // 询问
            .SelectMany(order => Dialog.ShowYesNo("確認", "要刮刮刮樂嗎？").Where(doYes => doYes).SelectMany(yes =>
            {
                // Sends the gacha id with the one-based order, and the response is handled back on
                // the main thread.
                return OtogiApiClientCreator.Instance.GetApiClient<UGachasClient>().DoScratchAsync(gachaModel.Id, order)
                    .ToObservable()
                    .ObserveOnMainThread()
                    .SelectMany(response =>
                    {
                        // 錯誤 跳過
                        if (response.Result == null)
                        {
                            this.scratchCompleted.OnNext(Unit.Default);
                            this.scratchCompleted.OnCompleted();
                            return Observable.Empty<GachaResultViewModel>();
                        }

                        this.scratchResult = response.Result;

                        // 刮刮樂完成才能按
                        foreach (var button in this.buttons)
                        {
                            button.enabled = false;
                        }

                        return Observable.Return(response.Result);
                    })
                    .SelectMany(scratchResult =>
                    {
                        // Bundles the downloaded prize sprite with the order and the result for
                        // the next step.
                        return LoadButtonSprite(scratchResult.IconResourceUri)
                            .Select(sprite => new
                            {
                                order = order,
                                scratchResult = scratchResult,
                                sprite = sprite,
                            });
                    });
            }))
            .SelectMany(scratchData =>
            {
                // Back to a zero-based index; for example, order 3 selects buttons[2].
                var order = scratchData.order - 1;
                this.scratchOrder = order;
                this.buttons[order].GetComponent<Image>().sprite = scratchData.sprite;
                // Hidden while the effect plays over its spot. The clear handler shows it again,
                // now carrying the prize sprite set just above.
                this.buttons[order].gameObject.SetActive(false);

                this.scratchEffectCardIcon.sprite = scratchData.sprite;
                this.scratchEffectIcon.sprite = scratchData.sprite;
                this.scratchEffectIconBlur.sprite = scratchData.sprite;
                // Plays at the square's world position, and Play lowers the effect by 0.25 units.
                // The clear button appears only after the animation has passed its end.
                return Play(PlayType.scratch_effect, this.buttons[order].transform.position)
                    .Do(_ =>
                    {
                        this.clearButton.gameObject.SetActive(true);
                    });
            })
            .Subscribe()
           .AddTo(this.autoDisposable);

        // Plays the end effect, restores the scratched square, hides the card icon and shrinks the
        // panel to Display. It then shows the item popup, and the completion subject fires when
        // that popup closes, or at once if there are no items.
        this.clearButton.OnClickAsObservable()
            .Where(_ => this.scratchStatus != ScratchStatus.ScratchEnd)
            .SelectMany(_ => Play(PlayType.scratch_effect_end))
            .SelectMany(_ =>
            {
                this.buttons[this.scratchOrder].gameObject.SetActive(true);
                this.scratchEffectCardIcon.gameObject.SetActive(false);

                return GoToState(States.Display);
            })
            .Subscribe(_ =>
            {
                this.clearButton.gameObject.SetActive(false);
                this.background.SetActive(false);
                ShowScratchItemsSentToGiftBoxPopup(this.scratchResult, () =>
                {
                    this.scratchCompleted.OnNext(Unit.Default);
                    this.scratchCompleted.OnCompleted();
                });
            })
            .AddTo(this.autoDisposable);
    }

    /// <summary>
    /// Sets every animator and particle to speed zero before activating, so the panel appears
    /// frozen until the first Play.
    /// </summary>
    public void Show()
    {
        foreach (var animator in animators)
        {
            animator.speed = 0;
        }

        foreach (var particle in particleSystems)
        {
            particle.playbackSpeed = 0;
        }

        this.gameObject.SetActive(true);        
    }

    /// <summary>
    /// Sets the status for the chosen effect and restores the recorded speeds. It then starts the
    /// named state, optionally moves the matching child, and returns a stream that completes once
    /// the animation runs past its end.
    /// </summary>
    public IObservable<Unit> Play(PlayType playType, Vector3? position = null)
    {
        switch (playType)
        {
            case PlayType.scratch_effect:
                this.scratchStatus = ScratchStatus.Scratch;
                break;
            case PlayType.card_effect:
                this.scratchStatus = ScratchStatus.ScratchWait;
                break;
            case PlayType.scratch_effect_end:
                this.scratchStatus = ScratchStatus.ScratchEnd;
                break;
        }

        foreach (var animator in animators)
        {
            animator.speed = this.normalizeAnimatorSpeed[animator.GetHashCode()];
        }

        foreach (var particle in particleSystems)
        {
            particle.playbackSpeed = this.normalizeParticleSpeed[particle.GetHashCode()];
        }
        // Reactivated each time, because the clear handler hides the card icon after the end
        // effect.
        this.playAnimator.transform.Find("scratch_effect/scratch_pos/card_icon").gameObject.SetActive(true);
        this.playAnimator.Play(this.animationNames[playType]);
        if (position != null)
        {
            // For example, position (2, 1, 5) places the child at (2, 0.75, 0); the two-argument
            // Vector3 constructor sets z to zero.
            this.playAnimator.transform.Find(this.animationNames[playType]).transform.position = new Vector3(position.Value.x, position.Value.y - 0.25f);
        }

        return Observable.FromCoroutine(() => this.WaitEndAnimation());
    }

    private IEnumerator WaitEndAnimation()
    {
        // Waits one frame so the Play call has switched state before it is read; otherwise the
        // previous state's time could end the wait early.
        yield return null;

        AnimatorStateInfo info = this.playAnimator.GetCurrentAnimatorStateInfo(0);

        // normalizedTime passes 1 after one full pass of the state. The loop also stops when the
        // animator has been destroyed, which Unity's bool conversion reports as false.
        while (info.normalizedTime <= 1)
        {
            if (!this.playAnimator)
            {
                break;
            }

            info = this.playAnimator.GetCurrentAnimatorStateInfo(0);
            yield return null;
        }
    }

    /// <summary>
    /// Downloads and applies the card image, then turns the squares' click handling back on. This
    /// is the only place that undoes the disabling done after a successful scratch.
    /// </summary>
    public IObservable<Unit> SetScratchCard(string imageUri)
    {
        return SingletonMonoBehaviour<OtogiAssetBundleManager>.Instance.DownloadStaticImage(imageUri)
            .SelectMany(s =>
            {
                this.scratchCard.sprite = s;
                foreach (var button in this.buttons)
                {
                    button.enabled = true;
                }

                return Observable.ReturnUnit();
            });
    }

    public void SetScratchCard(Sprite sprite)
    {
        this.scratchCard.sprite = sprite;
    }

    private IObservable<Sprite> LoadButtonSprite(string imageUri)
    {
        return SingletonMonoBehaviour<OtogiAssetBundleManager>.Instance.DownloadStaticImage(imageUri);
    }

    public int GetScratchCardItemCount()
    {
        return this.buttons.Length;
    }

    /// <summary>
    /// Chains the background block, the tween to Scratch and the card effect. That chain is held in
    /// autoDisposable, and the method returns the completion subject at once.
    /// </summary>
    public IObservable<Unit> StartScratch()
    {
        this.ShowUIBlock()
            .SelectMany(_ =>
            {
                return GoToState(States.Scratch);
            })
            .SelectMany(_ =>
            {
                return Play(PlayType.card_effect);
            })
            .Subscribe()
            .AddTo(this.autoDisposable);

        return this.scratchCompleted.AsObservable();
    }

    private IObservable<Unit> ShowUIBlock()
    {
        this.background.SetActive(true);
        return Observable.ReturnUnit();
    }

    /// <summary>
    /// Display scales the panel to 0.385 and moves it to local (375, -12, 0); Scratch scales it to
    /// 1 on x and y. The state is set only after both 0.2 second tweens complete, and None or any
    /// other value throws.
    /// </summary>
    private IObservable<Unit> GoToState(States state)
    {
        switch (state)
        {
            case States.Display:
                return Observable.WhenAll(
                    this.transform.DOScaleObservable(new Vector3(0.385f, 0.385f, 1), 0.2f),
                    this.transform.DOLocalMoveObservable(new Vector3(375, -12, 0), 0.2f)
                ).Do(_ => this.currentState = state);
            case States.Scratch:
                return Observable.WhenAll(
                    this.transform.DOScaleObservable(new Vector3(1, 1, 0), 0.2f),
                    this.transform.DOLocalMoveObservable(new Vector3(1, 1, 1), 0.2f)
                ).Do(_ => this.currentState = state);
            case States.None:
            default:
                throw new ArgumentOutOfRangeException("state");
        }
    }

    /// <summary>
    /// The callback runs when the scroll window closes, or immediately when there are no received
    /// items. The returned unit is emitted at once and does not wait for the popup.
    /// </summary>
    private IObservable<Unit> ShowScratchItemsSentToGiftBoxPopup(Otogi.ApiClients.GachaResultViewModel rollResult, Action action)
    {
        if (rollResult.ReceivedItems.Count > 0)
        {
            var sentItems = rollResult.ReceivedItems.Select(rbi =>
            {
                var itemName = GetItemName(rbi.ItemType, rbi.ItemId);
                // An item with quantity 3 is listed as its name followed directly by x3.
                return string.Format("{0}x{1}", itemName, rbi.Quantity);
            }).ToArray();
            var arguments = new TextsScrollWindow.Arguments(true, sentItems, true, () =>
            {
                action();
            });
            this.textsScrollWindow.Show(arguments);
        }
        else
        {
            action();
        }

        return Observable.ReturnUnit();
    }

    /// <summary>
    /// Resolves a display name from master data by item type. Money and Gem use fixed text, and
    /// unmatched types fall back to the weapon table.
    /// </summary>
    private string GetItemName(ItemType type, int id)
    {
        string name = string.Empty;
        switch (type)
        {
            case ItemType.Weapon:
                name = MasterDataManager.Instance.MWeapons[id].Name;
                break;
            case ItemType.Accessory:
                name = MasterDataManager.Instance.MAccessories[id].Name;
                break;
            case ItemType.Item:
                name = MasterDataManager.Instance.MItems[id].Name;
                break;
            case ItemType.Food:
                name = MasterDataManager.Instance.MFoods[id].Name;
                break;
            case ItemType.Material:
                name = MasterDataManager.Instance.MMaterials[id].Name;
                break;
            case ItemType.Recipe:
                // A recipe is named after the thing it produces, and the fixed suffix is appended
                // below. The matching nullable id's Value throws if that id is null.
                switch (MasterDataManager.Instance.MRecipes[id].RecipeCategory)
                {
                    case RecipeCategories.Item:
                        name = MasterDataManager.Instance.MItems[MasterDataManager.Instance.MRecipes[id].MItemId.Value].Name;
                        break;
                    case RecipeCategories.Food:
                        name = MasterDataManager.Instance.MFoods[MasterDataManager.Instance.MRecipes[id].MFoodId.Value].Name;
                        break;
                    case RecipeCategories.Weapon:
                        name = MasterDataManager.Instance.MWeapons[MasterDataManager.Instance.MRecipes[id].MWeaponId.Value].Name;
                        break;
                    case RecipeCategories.Accessory:
                        name = MasterDataManager.Instance.MAccessories[MasterDataManager.Instance.MRecipes[id].MAccessoryId.Value].Name;
                        break;
                    default:
                        name = MasterDataManager.Instance.MItems[MasterDataManager.Instance.MRecipes[id].MItemId.Value].Name;
                        break;
                }

                name += "的製作手冊";
                break;
            case ItemType.Money:
                name = "黃金";
                break;
            case ItemType.Gem:
                name = "星寶石";
                break;
            case ItemType.Skill:
                name = MasterDataManager.Instance.MSkills[id].Name;
                break;
            case ItemType.Monster:
                name = MasterDataManager.Instance.MMonsters[id].Name;
                break;
            case ItemType.Spirit:
                // A spirit is shown under the name of its highest-evolution form that shares the
                // same root id.
                var rootId = MasterDataManager.Instance.MSpirits[id].RootMSpiritId;
                name = MasterDataManager.Instance.MSpirits.Where(ms => ms.RootMSpiritId == rootId).OrderByDescending(ms => ms.CurrentEvolution).FirstOrDefault().Name;
                break;
            case ItemType.Trophy:
                name = MasterDataManager.Instance.MTrophies[id].Name;
                break;
            default:
                name = MasterDataManager.Instance.MWeapons[id].Name;
                break;
        }
        return name;
    }

    /// <summary>
    /// position is applied as localPosition and size as localScale in SetInitializeData.
    /// </summary>
    public class InitializeData
    {
        public Vector3 position;

        public Vector3 size;
    }
}
