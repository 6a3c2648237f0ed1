/*
 * Loads the game's master data tables from JSON files under a base URL, keeps them current, and
 * answers lookups by id with a fixed placeholder when an id is missing. Initialize creates one
 * MasterData<T> per table, fetches replacement tokens, then starts reloading every table at once,
 * immediately and every five minutes after that, or whenever RequestDataRefresh is called. Each
 * reload runs on the thread pool; once every table has finished, refreshCompleted fires, and the
 * first such signal completes InitializationCompleted on the main thread. The GetItem* helpers
 * send an ItemType and id to the matching table, and a recipe is resolved through its category to
 * the item it makes.
 */
using System;
using System.Collections.Generic;
using BestHTTP;
using Newtonsoft.Json;
using Otogi.ApiClients;
using Otogi.Models;
using SkillCategory = Lanvinex.BattleEngine.Models.SkillCategory;
using SkillColor = Lanvinex.BattleEngine.Models.SkillColor;
using UniRx;
using UnityEngine;

namespace Otogi
{
    /// <summary>
    /// A single shared instance, reached through Instance; the constructor is private, so no other
    /// instance can be created.
    /// </summary>
    public class MasterDataManager
    {
        /// <summary>
        /// Lazy builds the instance on first access to Instance, and its default mode builds it
        /// only once even if several threads read it at the same time.
        /// </summary>
        private static readonly Lazy<MasterDataManager> instance = new Lazy<MasterDataManager>(() => new MasterDataManager());
        /// <summary>
        /// A ReplaySubject keeps its one signal and completion, so code that subscribes to
        /// InitializationCompleted after loading has finished is still notified.
        /// </summary>
        private ReplaySubject<Unit> initializationSubject;
        /// <summary>
        /// Pushed by RequestDataRefresh and merged with the timer; a push causes one more full
        /// reload.
        /// </summary>
        private Subject<Unit> refreshRequested;
        /// <summary>
        /// Signalled on the thread that finishes a full reload, with no replay, so only subscribers
        /// already attached when a reload finishes are notified.
        /// </summary>
        private Subject<Unit> refreshCompleted;
        /// <summary>
        /// Set only when refreshing starts; it ticks once at once and then every five minutes.
        /// </summary>
        private IObservable<Unit> timer;
        /// <summary>
        /// Guards against a second Initialize call creating the tables, timers and subscriptions
        /// again.
        /// </summary>
        private bool initializationStarted;
        /// <summary>
        /// File name for each table, appended to BaseUrl; most names come from nameof of the
        /// matching property, so "MSkills.json" for Skills, while Accessorys uses the literal
        /// "MAccessory.json".
        /// </summary>
        private Dictionary<MasterDataTypes, string> MasterDataUrl;

        public static MasterDataManager Instance
        {
            get { return instance.Value; }
        }

        private string BaseUrl { get; set; }

        /// <summary>
        /// Emits one Unit and then completes after the first full reload, on the main thread.
        /// </summary>
        public IObservable<Unit> InitializationCompleted { get; private set; }

        /// <summary>
        /// Null until the token request succeeds; while it is null, ReplaceTokens returns text
        /// unchanged.
        /// </summary>
        private List<ReplacementTokenViewModel> Tokens { get; set; }

        private MasterDataManager()
        {
            MasterDataUrl = new Dictionary<MasterDataTypes, string>()
            {
                {MasterDataTypes.Skills, $"{nameof(MSkills)}.json"},
                {MasterDataTypes.Monsters, $"{nameof(MMonsters)}.json"},
                {MasterDataTypes.Materials, $"{nameof(MMaterials)}.json"},
                {MasterDataTypes.Foods, $"{nameof(MFoods)}.json"},
                {MasterDataTypes.Accessorys, $"MAccessory.json"},
                {MasterDataTypes.Items, $"{nameof(MItems)}.json"},
                {MasterDataTypes.Weapons, $"{nameof(MWeapons)}.json"},
                {MasterDataTypes.Recipe, $"{nameof(MRecipes)}.json"},
                {MasterDataTypes.Trophies, $"{nameof(MTrophies)}.json"},
                {MasterDataTypes.Spirits, $"{nameof(MSpirits)}.json"},
            };
            // The subjects are created here rather than in Initialize, so callers can subscribe to
            // InitializationCompleted or call RequestDataRefresh before Initialize has run.
            initializationSubject = new ReplaySubject<Unit>();
            InitializationCompleted = initializationSubject.AsObservable();
            refreshCompleted = new Subject<Unit>();
            refreshRequested = new Subject<Unit>();
        }

        /// <summary>
        /// Must run before any table property is read, because the tables stay null until the first
        /// successful call.
        /// </summary>
        public void Initialize(string masterDataDownloadBaseUrl, INetworkConnectionManager networkConnectionManager)
        {
            // An empty or whitespace URL logs an error, pauses the editor through Debug.Break and
            // returns, so no table is created and InitializationCompleted never fires.
            if (string.IsNullOrWhiteSpace(masterDataDownloadBaseUrl))
            {
                Debug.LogError(new ArgumentException("masterDataDownloadBaseUrl"));
                Debug.Break();
                return;
            }

            BaseUrl = masterDataDownloadBaseUrl.TrimEnd('/') + "/";

            if (!initializationStarted)
            {
                initializationStarted = true;

                // Each table gets its own placeholder object, returned for any id it does not
                // hold.
                MSkills = new MasterData<MSkill>(networkConnectionManager, CreateMSkillDummy());
                MMonsters = new MasterData<MMonster>(networkConnectionManager, CreateMMonsterDummy());
                MMaterials = new MasterData<MMaterial>(networkConnectionManager, CreateMMaterialDummy());
                // Only the food table is given a token replacer, so in the other tables
                // MasterData.ReplaceTokens returns without changing anything.
                MFoods = new MasterData<MFood>(networkConnectionManager, CreateMFoodDummy(), data => ReplaceTokens(data));
                MAccessories = new MasterData<MAccessory>(networkConnectionManager, CreateMAccessoryDummy());
                MItems = new MasterData<MItem>(networkConnectionManager, CreateMItemDummy());
                MRecipes = new MasterData<MRecipe>(networkConnectionManager, CreateMRecipeDummy());
                MWeapons = new MasterData<MWeapon>(networkConnectionManager, CreateMWeaponDummy());
                MTrophies = new MasterData<MTrophy>(networkConnectionManager, CreateMTrophyDummy());
                MSpirits = new MasterData<MSpirit>(networkConnectionManager, CreateMSpiritDummy());

                void StartRefreshing()
                {
                    // TimeSpan.Zero as the due time means the first tick, and so the first full
                    // load, happens as soon as refreshing starts.
                    timer = Observable.Timer(TimeSpan.Zero, TimeSpan.FromMinutes(5)).AsUnitObservable();
                    // Timer ticks and manual requests go through the same path, so each one starts
                    // a full reload of every table.
                    Observable.Merge(timer, refreshRequested).Subscribe(_ => RefreshData());
                }

                // Refreshing starts only after this token request ends, so the first load already
                // has the tokens in place; a failure is logged and refreshing still starts, with
                // Tokens left null.
                OtogiApiClientCreator.Instance.GetApiClient<UReplacementTokensClient>().GetReplacementTokensAsync().ToObservable().ObserveOnMainThread()
                    .Subscribe(response =>
                    {
                        Tokens = response.Result;

                        StartRefreshing();
                    }, error =>
                    {
                        Debug.LogException(error);

                        StartRefreshing();
                    });

                // Take(1) means only the first completed reload finishes initialization; later
                // reloads leave the ReplaySubject alone.
                refreshCompleted.Take(1).ObserveOnMainThread().Subscribe(_ =>
                {
                    initializationSubject.OnNext(Unit.Default);
                    initializationSubject.OnCompleted();
                });
            }
        }

        /// <summary>
        /// Returns an observable that fires once, on the main thread, when the next full reload
        /// finishes.
        /// </summary>
        public IObservable<Unit> RequestDataRefresh()
        {
            refreshRequested.OnNext(Unit.Default);
            // Built after the request has been pushed, so it waits for whichever reload finishes
            // next.
            return refreshCompleted.Take(1).ObserveOnMainThread();
        }

        /// <summary>
        /// Fetches the tokens again and reapplies them to the data already loaded, without
        /// downloading the tables; errors are only logged, and Tokens keeps its old value.
        /// </summary>
        public void RefreshReplacementTokenData()
        {
            OtogiApiClientCreator.Instance.GetApiClient<UReplacementTokensClient>().GetReplacementTokensAsync().ToObservable()
                .ObserveOnMainThread()
                .Subscribe(response =>
                {
                    Tokens = response.Result;
                    
                    // Each table's ReplaceTokens rewrites its stored Name and Description strings
                    // in place.
                    MSkills.ReplaceTokens();
                    MMonsters.ReplaceTokens();
                    MMaterials.ReplaceTokens();
                    MFoods.ReplaceTokens();
                    MAccessories.ReplaceTokens();
                    MItems.ReplaceTokens();
                    MRecipes.ReplaceTokens();
                    MWeapons.ReplaceTokens();
                    MSpirits.ReplaceTokens();
                    MTrophies.ReplaceTokens();
                }, Debug.LogException);
        }

        /// <summary>
        /// Moves the whole reload off the calling thread, so the timer and manual requests do not
        /// block on the network setup.
        /// </summary>
        private void RefreshData()
        {
            Scheduler.ThreadPool.Schedule(() =>
            {
                System.Diagnostics.Stopwatch stopwatch = System.Diagnostics.Stopwatch.StartNew();
                Debug.Log($"start ReloadAll");

                // WhenAll waits for every table's load to complete, then emits once; each table's
                // data is already stored by then, through the Do step in LoadData.
                Observable.WhenAll(
                    MSkills.LoadData(BaseUrl + MasterDataUrl[MasterDataTypes.Skills]),
                    MMonsters.LoadData(BaseUrl + MasterDataUrl[MasterDataTypes.Monsters]),
                    MMaterials.LoadData(BaseUrl + MasterDataUrl[MasterDataTypes.Materials]),
                    MFoods.LoadData(BaseUrl + MasterDataUrl[MasterDataTypes.Foods]),
                    MItems.LoadData(BaseUrl + MasterDataUrl[MasterDataTypes.Items]),
                    MAccessories.LoadData(BaseUrl + MasterDataUrl[MasterDataTypes.Accessorys]),
                    MWeapons.LoadData(BaseUrl + MasterDataUrl[MasterDataTypes.Weapons]),
                    MRecipes.LoadData(BaseUrl + MasterDataUrl[MasterDataTypes.Recipe]),
                    MTrophies.LoadData(BaseUrl + MasterDataUrl[MasterDataTypes.Trophies]),
                    MSpirits.LoadData(BaseUrl + MasterDataUrl[MasterDataTypes.Spirits])
                ).Subscribe(_ =>
                {
                    stopwatch.Stop();
                    Debug.Log($"finish ReloadAll {stopwatch.Elapsed.TotalMilliseconds}msec");
                    // A table answered with 304 is left as it was, but still counts as finished,
                    // so this signal fires for a reload that changed nothing too.
                    refreshCompleted.OnNext(Unit.Default);
                });
            });
        }

        /// <summary>
        /// Applies each token in list order to the text. For a token whose TokenTemplate is "{a}"
        /// and Value is "x", "eat {a}" becomes "eat x"; a later token can also match text that an
        /// earlier value put in.
        /// </summary>
        private string ReplaceTokens(string data)
        {
            if (Tokens != null)
            {
                foreach (ReplacementTokenViewModel token in Tokens)
                {
                    // Replace is only called when the template occurs, so text without any
                    // template comes back unchanged.
                    if (data.Contains(token.TokenTemplate))
                    {
                        data = data.Replace(token.TokenTemplate, token.Value);
                    }
                }
            }

            return data;
        }

        /// <summary>
        /// Instance is this same shared object, so every lookup below reads the tables created by
        /// Initialize. A missing id in a table gives that table's "???" placeholder name and does
        /// not throw.
        /// </summary>
        public string GetItemName(ItemType itemType, int itemId)
        {
            switch (itemType)
            {
                case ItemType.Weapon:
                    return Instance.MWeapons[itemId].Name;
                case ItemType.Accessory:
                    return Instance.MAccessories[itemId].Name;
                case ItemType.Item:
                    return Instance.MItems[itemId].Name;
                case ItemType.Food:
                    return Instance.MFoods[itemId].Name;
                case ItemType.Material:
                    return Instance.MMaterials[itemId].Name;
                case ItemType.Recipe:
                    // A recipe has no name of its own: the name is that of the item, food, weapon
                    // or accessory it makes, chosen by RecipeCategory through the matching
                    // nullable id. Any other category returns the empty string.
                    var str = string.Empty;
                    // A missing recipe id gives the placeholder recipe, whose category is Item and
                    // MItemId is 0, so the result is MItems[0], the item placeholder "???" unless
                    // an item with Id 0 was loaded.
                    if (Instance.MRecipes[itemId].RecipeCategory == RecipeCategories.Item)
                    {
                        str = Instance.MItems[Instance.MRecipes[itemId].MItemId.Value].Name;
                    }
                    else if (Instance.MRecipes[itemId].RecipeCategory == RecipeCategories.Food)
                    {
                        str = Instance.MFoods[Instance.MRecipes[itemId].MFoodId.Value].Name;
                    }
                    else if (Instance.MRecipes[itemId].RecipeCategory == RecipeCategories.Weapon)
                    {
                        str = Instance.MWeapons[Instance.MRecipes[itemId].MWeaponId.Value].Name;
                    }
                    else if (Instance.MRecipes[itemId].RecipeCategory == RecipeCategories.Accessory)
                    {
                        str = Instance.MAccessories[Instance.MRecipes[itemId].MAccessoryId.Value].Name;
                    }
                    return str;
                // Money and Gem have no table and return fixed text.
                case ItemType.Money:
                    return "黃金";
                case ItemType.Gem:
                    return "星寶石";
                // These types have no name here and throw NotSupportedException; any value not
                // listed throws ArgumentOutOfRangeException.
                case ItemType.Monster2:
                case ItemType.Enemy:
                case ItemType.Stamp:
                    throw new NotSupportedException(nameof(itemType));
                case ItemType.Skill:
                    return Instance.MSkills[itemId].Name;
                case ItemType.Monster:
                    return Instance.MMonsters[itemId].Name;
                case ItemType.Trophy:
                    return Instance.MTrophies[itemId].Name;
                case ItemType.Spirit:
                    return Instance.MSpirits[itemId].Name;
                default:
                    throw new ArgumentOutOfRangeException(nameof(itemType));
            }
        }

        /// <summary>
        /// Reads the rarity from the matching table, with the same placeholder behaviour for
        /// missing ids as GetItemName.
        /// </summary>
        public Rarity GetItemRarity(ItemType itemType, int itemId)
        {
            switch (itemType)
            {
                case ItemType.Weapon:
                    return Instance.MWeapons[itemId].Rarity;
                case ItemType.Accessory:
                    return Instance.MAccessories[itemId].Rarity;
                case ItemType.Item:
                    return Instance.MItems[itemId].Rarity;
                case ItemType.Food:
                    return Instance.MFoods[itemId].Rarity;
                case ItemType.Material:
                    return Instance.MMaterials[itemId].Rarity;
                // Money, Gem, Skill and Trophy have no rarity lookup here and always return Rare1.
                case ItemType.Money:
                    return Rarity.Rare1;
                case ItemType.Gem:
                    return Rarity.Rare1;
                // Unlike GetItemName, a recipe is not resolved to what it makes and throws
                // NotSupportedException.
                case ItemType.Recipe:
                case ItemType.Monster2:
                case ItemType.Enemy:
                case ItemType.Stamp:
                    throw new NotSupportedException(nameof(itemType));
                case ItemType.Skill:
                    return Rarity.Rare1;
                case ItemType.Monster:
                    return Instance.MMonsters[itemId].Rarity;
                case ItemType.Trophy:
                    return Rarity.Rare1;
                case ItemType.Spirit:
                    return Instance.MSpirits[itemId].Rarity;
                default:
                    throw new ArgumentOutOfRangeException(nameof(itemType));
            }
        }

        /// <summary>
        /// Each description goes through ReplaceUnityTextNewReline before it is returned; recipes,
        /// money and gems are handled as in GetItemName.
        /// </summary>
        public string GetItemDescription(ItemType itemType, int itemId)
        {
            switch (itemType)
            {
                case ItemType.Weapon:
                    return Instance.MWeapons[itemId].Description.ReplaceUnityTextNewReline();
                case ItemType.Accessory:
                    return Instance.MAccessories[itemId].Description.ReplaceUnityTextNewReline();
                case ItemType.Item:
                    return Instance.MItems[itemId].Description.ReplaceUnityTextNewReline();
                case ItemType.Food:
                    return Instance.MFoods[itemId].Description.ReplaceUnityTextNewReline();
                case ItemType.Material:
                    return Instance.MMaterials[itemId].Description.ReplaceUnityTextNewReline();
                case ItemType.Recipe:
                    // Starts as null rather than empty, so a recipe whose category matches no
                    // branch returns null here, while GetItemName returns the empty string.
                    string str = null;
                    if (Instance.MRecipes[itemId].RecipeCategory == RecipeCategories.Item)
                    {
                        str = Instance.MItems[Instance.MRecipes[itemId].MItemId.Value].Description.ReplaceUnityTextNewReline();
                    }
                    else if (Instance.MRecipes[itemId].RecipeCategory == RecipeCategories.Food)
                    {
                        str = Instance.MFoods[Instance.MRecipes[itemId].MFoodId.Value].Description.ReplaceUnityTextNewReline();
                    }
                    else if (Instance.MRecipes[itemId].RecipeCategory == RecipeCategories.Weapon)
                    {
                        str = Instance.MWeapons[Instance.MRecipes[itemId].MWeaponId.Value].Description.ReplaceUnityTextNewReline();
                    }
                    else if (Instance.MRecipes[itemId].RecipeCategory == RecipeCategories.Accessory)
                    {
                        str = Instance.MAccessories[Instance.MRecipes[itemId].MAccessoryId.Value].Description.ReplaceUnityTextNewReline();
                    }
                    return str;
                case ItemType.Money:
                    return "童話王國的貨幣";
                case ItemType.Gem:
                    return "閃耀七彩光芒的星形寶石";
                case ItemType.Monster2:
                case ItemType.Enemy:
                case ItemType.Stamp:
                    throw new NotSupportedException(nameof(itemType));
                case ItemType.Skill:
                    return Instance.MSkills[itemId].Description.ReplaceUnityTextNewReline();
                case ItemType.Monster:
                    return Instance.MMonsters[itemId].Description.ReplaceUnityTextNewReline();
                case ItemType.Trophy:
                    return Instance.MTrophies[itemId].Description.ReplaceUnityTextNewReline();
                case ItemType.Spirit:
                    return Instance.MSpirits[itemId].Description.ReplaceUnityTextNewReline();
                default:
                    throw new ArgumentOutOfRangeException(nameof(itemType));
            }
        }

        /// <summary>
        /// Returns Item for any type other than Recipe; for a recipe id that is not loaded, the
        /// placeholder's category, also Item, is returned.
        /// </summary>
        public RecipeCategories GetRecipeCategories(ItemType type, int id)
        {
            var category = RecipeCategories.Item;

            if (type == ItemType.Recipe)
            {
                category = Instance.MRecipes[id].RecipeCategory;
            }

            return category;
        }

        public Constant.WeaponCategory GetWeaponCategory(int itemId)
        {
            return Instance.MWeapons[itemId].WeaponCategory;
        }

        public int GetSkillLevel(int id)
        {
            return Instance.MSkills[id].Level;
        }

        public SkillColor GetSkillColor(int id)
        {
            return Instance.MSkills[id].Color;
        }

        public SkillCategory GetSkillCategory(int id)
        {
            return Instance.MSkills[id].SkillCategory;
        }

        public SlotRank GetSkillSlotRank(int id)
        {
            return Instance.MSkills[id].SlotRank;
        }

        /// <summary>
        /// Holds one table keyed by Id, reloads it with a conditional GET, and returns a shared
        /// placeholder for ids it does not hold. Enumeration yields the loaded entries, never the
        /// placeholder.
        /// </summary>
        public class MasterData<T> : IEnumerable<T>
            where T:MasterModelBase
        {
            private const string CacheControlHeaderName = "Cache-Control";
            private const string IfModifiedSinceHeaderName = "If-Modified-Since";
            private const string LastModifiedHeaderName = "Last-Modified";
            private const int NotModifiedStatusCode = 304;

            /// <summary>
            /// Sent as If-Modified-Since and replaced by each response's Last-Modified header, so
            /// the server can answer 304 when nothing has changed.
            /// </summary>
            private string lastModifiedValue;
            /// <summary>
            /// Replaced as a whole on each successful parse; while a download fails or is
            /// unchanged, the previous contents stay.
            /// </summary>
            private Dictionary<int, T> masterData = new Dictionary<int, T>();
            /// <summary>
            /// One object returned for every missing id, so callers all get the same instance.
            /// </summary>
            private T dataNotFoundPlaceholder;
            /// <summary>
            /// Optional; when null, ReplaceTokens leaves this table untouched.
            /// </summary>
            private Func<string, string> tryReplaceTokens;
            
            private INetworkConnectionManager NetworkManager { get; }

            public MasterData(INetworkConnectionManager networkManager, T dataNotFoundPlaceholder, Func<string, string> tryReplaceTokens = null)
            {
                this.dataNotFoundPlaceholder = dataNotFoundPlaceholder;
                this.tryReplaceTokens = tryReplaceTokens;
                // The "R" format gives an RFC 1123 date, the form HTTP expects; using the smallest
                // date makes the first request fetch the full file.
                lastModifiedValue = DateTime.MinValue.ToString("R");
                NetworkManager = networkManager;
            }

            /// <summary>
            /// Emits once the request reports Completed, after ProcessData has stored the response,
            /// so a subscriber such as WhenAll sees the new data as soon as it is notified.
            /// </summary>
            public IObservable<Unit> LoadData(string url)
            {
                // max-age=0 asks caches along the way to revalidate instead of serving a stored
                // copy, and If-Modified-Since lets the server answer 304.
                return NetworkManager.MakeRequest(url, new RequestParameters() { CustomHeaders = new Dictionary<string, string>() { { CacheControlHeaderName, "max-age=0" }, { IfModifiedSinceHeaderName, lastModifiedValue } } }, RequestOptions.None)
                    .Where(progress => progress.type == ReportTypes.Completed)
                    .Do(progress => ProcessData(progress.request.Response))
                    .AsUnitObservable();
            }

            /// <summary>
            /// Runs after each parse and when the tokens are fetched again; only entries that
            /// implement IHasName or IHasDescription are changed, the placeholder is not.
            /// </summary>
            public void ReplaceTokens()
            {
                if (tryReplaceTokens == null)
                {
                    return;
                }

                // The stored objects are edited in place, so any caller holding an entry sees the
                // replaced text.
                foreach (KeyValuePair<int, T> pair in masterData)
                {
                    if (pair.Value is IHasName)
                    {
                        IHasName obj = pair.Value as IHasName;
                        obj.Name = tryReplaceTokens(obj.Name);
                    }

                    if (pair.Value is IHasDescription)
                    {
                        IHasDescription obj = pair.Value as IHasDescription;
                        obj.Description = tryReplaceTokens(obj.Description);
                    }
                }
            }

            /// <summary>
            /// Called for each completed request, whatever its status code.
            /// </summary>
            private void ProcessData(HTTPResponse response)
            {
                // 304 means the file is unchanged since lastModifiedValue, so the stored data and
                // the stored date both stay as they are.
                if (response.StatusCode == NotModifiedStatusCode)
                {
                    return;
                }
                
                // The date is stored before parsing, so it is updated even when the body then
                // fails to parse.
                if (response.HasHeader(LastModifiedHeaderName))
                {
                    lastModifiedValue = response.GetFirstHeaderValue(LastModifiedHeaderName);
                }

                try
                {
                    // Parsing happens before Clear, so when a JsonException is thrown the old
                    // table is kept whole.
                    T[] data = JsonConvert.DeserializeObject<T[]>(response.DataAsText);
                    masterData.Clear();
                    foreach (T masterDataModel in data)
                    {
                        // The indexer assignment means that when two entries share an Id, the
                        // later one in the array wins instead of an exception being thrown.
                        masterData[masterDataModel.Id] = masterDataModel;
                    }

                    // Newly loaded text still holds the raw templates, so tokens are applied again
                    // after every load.
                    ReplaceTokens();
                }
                catch (JsonException e)
                {
                    Debug.LogException(e);
                }
            }

            public T this[int Id]
            {
                get { return GetDataById(Id); }
            }

            /// <summary>
            /// Never throws for an unknown id and never returns null unless the placeholder itself
            /// is null; a missing id gives dataNotFoundPlaceholder.
            /// </summary>
            public T GetDataById(int id)
            {
                if (masterData.ContainsKey(id))
                {
                    return masterData[id];
                }

                return dataNotFoundPlaceholder;
            }

            /// <summary>
            /// Dictionary values come in no guaranteed order.
            /// </summary>
            public IEnumerator<T> GetEnumerator()
            {
                return masterData.Values.GetEnumerator();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }

        /// <summary>
        /// These properties stay null until Initialize first runs with a non-empty URL.
        /// </summary>
        public MasterData<MSkill> MSkills { get; private set; }
        public MasterData<MMonster> MMonsters { get; private set; }
        public MasterData<MWeapon> MWeapons { get; private set; }
        public MasterData<MAccessory> MAccessories { get; private set; }
        public MasterData<MMaterial> MMaterials { get; private set; }
        public MasterData<MItem> MItems { get; private set; }
        public MasterData<MRecipe> MRecipes { get; private set; }
        public MasterData<MFood> MFoods { get; private set; }

        public MasterData<MTrophy> MTrophies { get; private set; }

        public MasterData<MSpirit> MSpirits { get; private set; }
        
        /// <summary>
        /// Each Create*Dummy call builds a new placeholder with "???" text and zero or default
        /// values; Initialize calls each one once to supply that table's fallback.
        /// </summary>
        public MSkill CreateMSkillDummy() => new MSkill()
        {
            Id = 0,
            Name = "???",
            IconLabel = "???",
            Description = "???",
            SkillCategory = SkillCategory.Attack,
            SlotRank = SlotRank.A,
        };

        public MMonster CreateMMonsterDummy() => new MMonster()
        {
            Id = 0, Name = "???", Description = "???", Rarity = Rarity.Rare1,
            LevelStatus = new LevelStatus(),
            Attribute = Constant.Attribute.Fire,
            WeaponCategory = Constant.WeaponCategory.Sword,
        };

        public MMaterial CreateMMaterialDummy() => new MMaterial()
        {
            Id = 0, Name = "???", Description = "???", MaterialCategory = 1, MaxOverallStock = 0, MaxStock = 0, Rarity = Rarity.Rare1, SellPrice = 0
        };

        public MFood CreateMFoodDummy() => new MFood()
        {
            Id = 0, Name = "???", Description = "???", MSkillId = 0, Rarity = Rarity.Rare1, SellPrice = 0
        };

        public MAccessory CreateMAccessoryDummy() => new MAccessory()
        {
            Id =0, 
            RootMonsterId = null,
            Name = "???",
            Description = "???",
            SellPrice = 0,
            Status = new StatusViewModel(),
            ResistGroup = new ResistGroup(),
            Rarity = Rarity.Rare1
        };

        public MItem CreateMItemDummy() => new MItem()
        {
            Id = 0, Name = "???", Description = "???", ItemListDisplay = false, MaxCarry = 0,
            MaxStock = 0, MaxOverallStock = 0, Rarity = Rarity.Rare1, MSkillId = 0, SellPrice = 0,
            Visible = false
        };

        public MRecipe CreateMRecipeDummy() => new MRecipe()
        {
            Id = 0, MItemId = 0, MFoodId = 0, MAccessoryId = 0, MWeaponId = 0, CraftTimeInSeconds = 0,
            RecipeCategory = RecipeCategories.Item, BribeMoney = 0
        };

        public MWeapon CreateMWeaponDummy() => new MWeapon()
        {
            Id = 0,
            RootMonsterId = null,
            Name = "???",
            Description = "???",
            SellPrice = 0,
            Status = new StatusViewModel(),
            Rarity = Rarity.Rare1,
            WeaponCategory = Constant.WeaponCategory.Sword
        };
        
        public MTrophy CreateMTrophyDummy() => new MTrophy()
        {
            Id = 0,
            Name = "???",
            Description = "???",
            IconLabel = "???"
        };

        public MSpirit CreateMSpiritDummy() => new MSpirit()
        {
            Id = 0,
            Type = Constant.SpiritTypes.Rapunzel,
            CurrentEvolution = 1,
            Name = "???",
            Description = "???",
            Attribute = Constant.Attribute.Fire,
            Rarity = Constant.Rarity.Rare1,
            SellPrice = 0
        };
        
        /// <summary>
        /// Keys for MasterDataUrl; RefreshData reads the entries it needs from that dictionary by
        /// these keys.
        /// </summary>
        private enum MasterDataTypes
        {
            Skills,
            Monsters,
            Materials,
            Foods,
            Accessorys,
            Item,
            Recipe,
            Items,
            Weapons,
            Trophies,
            Spirits
        }
    }
}
