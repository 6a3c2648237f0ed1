/*
 * Runs one play session of a grid chase game. Awake builds the spawner and unit logic, loads the
 * map from resources, restricts the hidden-room area, spawns blocking units and wires the timers.
 * Choosing a character starts a fade chain that creates the player and the first enemy, then turns
 * on per-frame updates. Update advances logic and spawner only while doUpdate is true; the start
 * chain sets it and GameOverInitialize clears it. Edit mode, toggled by editButton, switches to an
 * overview camera and lets ConstructionContractor rewrite tiles through SetMapPointState; save,
 * load and reset act on the same map.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using Otogi;
using Otogi.ApiClients;
using Otogi.Extensions;
using Assets.Scripts;
using Assets.Scripts.GameLogic;
using Assets.Scripts.GameVisualization;
using UniRx;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameScene : SceneBase
{
    /// <summary>
    /// Tracks whether menuSlider is shown; the construction menu button flips it together with the
    /// slider's active state.
    /// </summary>
    private bool showButtons;
    /// <summary>
    /// Total light range spread over the character's light time; each second's tick passes an equal
    /// share of it to CalculateLightRange.
    /// </summary>
    private const float maxLightRange = 970f;

    //共通項目
    [SerializeField] private Canvas gameCanvas;
    [SerializeField] private Camera gameCamera;
    [SerializeField] private PlayerInputController playerInputController;
    [SerializeField] private MapManager mapManager;
    [SerializeField] private SoundManager soundManager;

    //建築・掘削関連
    [Header("Construction Related")]
    [SerializeField] private Transform menuSlider;
    [SerializeField] private Button editButton;
    [SerializeField] private Button resetButton;
    [SerializeField] private InputField fileName;
    [SerializeField] private Button saveButton;
    [SerializeField] private Button loadButton;
    [SerializeField] private Button changePlayerCharaButton;
    [SerializeField] private Image mapBackground;
    [SerializeField] private GameObject gameUI;

    //ゲームユニット関連
    [Header("GameUnit")]
    [SerializeField] private TextureManager textureManager;
    [SerializeField] private Transform visibleUnits;
    [SerializeField] private GameUnit gameUnitPrefab;
    [SerializeField] private GameObject lightPrefab;
    [SerializeField] private Transform lightParent;
    [SerializeField] private GameObject doorPrefab;
    [SerializeField] private Transform doorParent;

    //ゲームUI
    [Header("GameUI")]
    [SerializeField] private Timer timer;
    [SerializeField] private PixelLight pixelLight;
    [SerializeField] private LightGage lightGage;
    [SerializeField] private CharacterSelect characterSelect;
    [SerializeField] private GameObject filter;

    //リザルト
    [Header("GameOver")]
    [SerializeField] public GameOver gameOver;
    [SerializeField] public Result result;

    //エフェクト
    [Header("Effects")]
    [SerializeField] private GameObject cosetteEntryEffectPrefab;
    [SerializeField] private GameObject fantineEntryEffectPrefab;
    [SerializeField] private GameObject pushEffectPrefab;
    [SerializeField] private GameObject enemyContactEffectPrefab;
    [SerializeField] private GameObject hiddenRoomCelling;

    //ねこいぬうんこぱーてぃー
    [Header("NEKOINUUNKOPARTY")]
    [SerializeField] private Canvas neko_1;
    [SerializeField] private Canvas neko_2;
    [SerializeField] private Canvas neko_3;
    [SerializeField] private Canvas neko_4;
    [SerializeField] private Canvas neko_5;
    [SerializeField] private Canvas neko_6;
    [SerializeField] private Canvas neko_7;

    //内部変数
    private SelectedCharacterData selectedCharacterData;
    /// <summary>
    /// ConstructionContractor reads this and ignores clicks while it is false.
    /// </summary>
    public bool Edit { get; set; }
    /// <summary>
    /// Latest left-button state pushed by the input controller; it is not reset here when input
    /// stops.
    /// </summary>
    public bool Pressed { get; private set; }

    private UnitLogic unitLogic;
    private UnitSpawner unitSpawner;
    private GameObject cosetteEntryEffect;
    private GameObject fantineEntryEffect;
    private GameObject pushEffect;
    private GameObject enemyContactEffect;

    /// <summary>
    /// Gates Update, so units stay frozen until the start fade finishes and again after game over.
    /// </summary>
    private bool doUpdate;

    //コンストラクタ
    public GameScene()
    {
        ConstructionContractor.GameManager = this;
    }

    /// <summary>
    /// Order matters here: UnitLogic takes the spawner in its constructor, and the spawn
    /// subscription is set up before RedrawMap can create door units.
    /// </summary>
    private void Awake()
    {
        SingletonMonoBehaviour<OutGameHeader>.Instance.SetActive(false);
        characterSelect.Initialize(soundManager);
        doUpdate = false;

        //初期化 （ロジック関連）
        unitSpawner = new UnitSpawner();
        unitLogic = new UnitLogic(unitSpawner);
        unitSpawner.Initialize(visibleUnits, mapManager, soundManager, textureManager, unitLogic, gameUnitPrefab);
        soundManager.Initialize();
        soundManager.PlayBGM();

        //初期化（画面表示）
        gameCanvas.renderMode = RenderMode.WorldSpace;
        mapManager.InitializeGameMap();

        //ゲームスタートに際し行った内部設定をユニット生成に際し引き継ぎ
        InitializeSpawnDependencies();

        //マップをリソースからロードして反映
        var map = MapLoader.LoadMapFromResources(fileName.text);
        if (map != null)
        {
            RedrawMap(map);
        }

        //隠し部屋作る
        InitializeHiddenRoom();

        unitSpawner.SpawnBlockingUnits(15);

        //フェード
        Fade(0, 1)
            .Subscribe(_ =>
            {
                filter.SetActive(false);
            })
            .AddTo(this);
        SetEffects();

        //光ゲージ時間計測
        timer.OnPassedOneSecond
            .Subscribe(seconds =>
            {
                // With LightTime 11 the divisor is 10, so each tick takes 0.1 off the gage and
                // passes 970 / 10 = 97 to CalculateLightRange; ten ticks remove 1.0 in total.
                if (lightGage.LightGageIFillAmount > 0)
                {
                    float lightReductionTime = selectedCharacterData.LightTime - 1;
                    lightGage.LightGageIFillAmount -= 1 / lightReductionTime;
                    pixelLight.CalculateLightRange(maxLightRange / lightReductionTime);
                }

            }).AddTo(this);

        timer.OnPassedBossSpawner
            .Subscribe(_ =>
            {
                unitSpawner.ProcessBossSpawn();
            }).AddTo(this);

        //ゲームスタート
        characterSelect.OnCharacterSelected
        .Do(selected =>
        {
            selectedCharacterData = selected;
            filter.SetActive(true);

        })
        .SelectMany(_ => Fade(1, 1))
        .Do(_ =>
        {
            // Vermelio and Marius both use the Human sprite and Dorothy uses her own; any other
            // character keeps the Vermelio default.
            SpriteTypes spriteType = SpriteTypes.Vermelio;
            switch (selectedCharacterData.CharacterType)
            {
                case MiniGameCosetteCharacter.Vermelio:
                case MiniGameCosetteCharacter.Marius:
                    spriteType = SpriteTypes.Human;
                    break;
                case MiniGameCosetteCharacter.Dorothy:
                    spriteType = SpriteTypes.Dorothy;
                    break;
                default:
                    break;
            }
            // Set before InitializePlayer so that the spawner already holds the chosen sprite when
            // the player unit is created.
            unitSpawner.PlayerSprite = spriteType;

            characterSelect.gameObject.SetActive(false);
            //プレイヤー生成、操作有効化
            InitializePlayer();

            //コゼット出現
            var spawnCoord = new Coord(Random.Range(0, mapManager.MapSize.x - 1), Random.Range(0, mapManager.MapSize.x - 1));
            unitSpawner.CreateUnit(spawnCoord, PathPointState.DestinationTypeEnemy, 30);

            AdjustCamera();

            // One manual pass runs while the screen is still covered, because doUpdate is not yet
            // true and Update would skip it.
            unitLogic.Update();
            unitSpawner.Update();
        })
        .Delay(System.TimeSpan.FromSeconds(1))
        .SelectMany(_ => Fade(0, 2))
        .Subscribe(selected =>
        {
            filter.SetActive(false);
            timer.DoUpdate = true;
            // From here on, Update advances unit logic and the spawner every frame.
            doUpdate = true;

            result.Initialize(soundManager);
            result.StartResultTimer();
        })
        .AddTo(this);
    }

    /// <summary>
    /// Copies neko_1's scale onto neko_3; Update calls it every frame, even before the game starts.
    /// </summary>
    void NekoTest()
    {
        neko_3.GetComponent<RectTransform>().localScale = neko_1.GetComponent<RectTransform>().localScale;
    }

    /// <summary>
    /// Reacts to each spawned unit by type. Enemies replay an entry effect and sound, while lights
    /// and doors get their prefab object attached under the matching parent. Types not listed are
    /// ignored.
    /// </summary>
    private void InitializeSpawnDependencies()
    {
        unitSpawner.OnUnitSpawned
            .Subscribe(unit =>
            {
                switch (unit.UnitType)
                {
                    case PathPointState.DestinationTypeEnemy:
                    case PathPointState.TerritoryTypeEnemy:
                        // Deactivating before activating restarts the effect even if it is still
                        // showing from an earlier spawn.
                        cosetteEntryEffect.SetActive(false);
                        cosetteEntryEffect.SetActive(true);
                        soundManager.PlayCosetteAppearanceSE();
                        break;
                    case PathPointState.Light:
                        unit.SetConnectedObject(lightPrefab, lightParent);
                        break;
                    case PathPointState.Door:
                        unit.SetConnectedObject(doorPrefab, doorParent);
                        break;
                    case PathPointState.DestinationTypeWithAccelerationEnemy:
                        fantineEntryEffect.SetActive(false);
                        fantineEntryEffect.SetActive(true);
                        soundManager.PlayCosetteAppearanceSE();
                        break;
                }
            })
            .AddTo(this);
    }

    /// <summary>
    /// Creates the player at a random cell with the character's step time. The player is attached
    /// to the shared pixelLight and lightGage that the one-second timer drains. Dorothy becomes
    /// unstoppable, and the camera is parented to the player so it follows.
    /// </summary>
    private void InitializePlayer()
    {
        var initialPosition = new Coord(Random.Range(0, mapManager.MapSize.x - 1), Random.Range(0, mapManager.MapSize.x - 1));

        var playerUnit = unitSpawner.CreateUnit(initialPosition, PathPointState.PlayerUnit, selectedCharacterData.StepTime);
        playerUnit.AddLight(new UnitLight { PixelLight = pixelLight, LightGage = lightGage });

        switch (selectedCharacterData.CharacterType)
        {
            case MiniGameCosetteCharacter.Dorothy:
                playerUnit.Unstopable = true;
                break;
        }

        //カメラを追従させる
        gameCamera.gameObject.transform.SetParent(playerUnit.transform);
        InitializePlayerInput();
    }

    /// <summary>
    /// Connects controller events to the scene. Most subscriptions live as long as the controller;
    /// the menu toggle lives as long as this scene.
    /// </summary>
    private void InitializePlayerInput()
    {
        playerInputController.Initialize();

        playerInputController.OnDirectionInput
            .AsObservable()
            .Subscribe(direction =>
            {
                unitSpawner.PlayerUnit.Direction = direction;
            })
            .AddTo(playerInputController);

        playerInputController.OnConstructioninput
            .AsObservable()
            .Subscribe(constructedObject =>
            {
                // Stores the selection for ConstructionContractor and tints editButton: black for
                // Blocked, blue for Door; other selections leave the colour as it was.
                ConstructionContractor.ConstructedObject = constructedObject;

                switch (constructedObject)
                {
                    case PathPointState.Blocked:
                        editButton.GetComponent<RawImage>().color = Color.black;
                        break;
                    case PathPointState.Door:
                        editButton.GetComponent<RawImage>().color = Color.blue;
                        break;
                    default:
                        break;
                }
            })
            .AddTo(playerInputController);

        playerInputController.OnMouseLeftClick
            .AsObservable()
            .Subscribe(keyDown =>
            {
                Pressed = keyDown;
            })
            .AddTo(playerInputController);

        playerInputController.OnConstructionMenuButton
            .AsObservable()
            .Subscribe(_ =>
            {
                if (showButtons)
                {
                    menuSlider.gameObject.SetActive(false);
                    showButtons = false;
                }
                else
                {
                    menuSlider.gameObject.SetActive(true);
                    showButtons = true;
                }
            })
            .AddTo(this);

        // Wired only after the player exists, because the edit toggle calls AdjustCamera, which
        // parents the camera to PlayerUnit when leaving edit mode.
        InitializeConstructionLogic();
    }

    private void Update()
    {
        // Runs before the doUpdate check, so it applies even while the game is paused or over.
        NekoTest();
        //ねこいうんこぱーてぃー
        if (!doUpdate)
        {
            return;
        }
        unitLogic.Update();
        unitSpawner.Update();

    }

    /// <summary>
    /// Zeroes the camera's local x and y while keeping z, which centres it on whatever it is
    /// parented to: the player in play, the scene in edit.
    /// </summary>
    private void UpdateGameCamera()
    {
        //カメラx座標がマップ外に出ないよう位置補正
        var currentLocalPosition = gameCamera.GetComponent<RectTransform>().localPosition;
        gameCamera.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, currentLocalPosition.z);
    }

    /// <summary>
    /// Starts in play mode with the game UI visible, then wires the edit, save, load, reset and
    /// sprite-cycle buttons.
    /// </summary>
    void InitializeConstructionLogic()
    {
        Edit = false;
        gameUI.SetActive(!Edit);
        playerInputController.EditMode = Edit;
        showButtons = true;

        //掘る/建てるモードの切り替え切り替え
        editButton.OnClickAsObservable()
            .Subscribe(_ =>
            {
                // Each click flips between edit and play. It keeps the input controller and the UI
                // in step, re-seats the camera, and resets the button tint chosen by the
                // construction input.
                Edit = !Edit;
                playerInputController.EditMode = Edit;
                gameUI.SetActive(!Edit);
                AdjustCamera();
                editButton.GetComponent<RawImage>().color = Color.white;
            })
            .AddTo(editButton);

        //セーブ
        saveButton.OnClickAsObservable()
            .Subscribe(_ =>
            {
                // InitializeHiddenRoom makes (29, 2) a Trigger; this overwrites it with Path in
                // the live map before saving, so saved files hold Path there.
                mapManager.LogicMap.GetPoint(new Coord(29, 2)).State = PathPointState.Path;
                MapLoader.SaveMapOnDesktop(mapManager.LogicMap.GetStateMap(), fileName.text);
            })
            .AddTo(saveButton);

        //ロード
        loadButton.OnClickAsObservable()
            .Subscribe(_ =>
            {
                // A null load result leaves the current map untouched.
                var map = MapLoader.LoadMapFromDesktop(fileName.text);
                if (map != null)
                {
                    RedrawMap(map);
                }
            })
            .AddTo(loadButton);

        //リセット
        resetButton.OnClickAsObservable()
            .Subscribe(_ =>
            {
                ResetMap();
            })
            .AddTo(resetButton);

        //リセット：プレイヤーキャラ/テクスチャ変更
        changePlayerCharaButton.OnClickAsObservable()
            .Subscribe(_ =>
            {
                ChangePlayerCharaTexture();
            })
            .AddTo(resetButton);
    }

    /// <summary>
    /// Edit view: the camera sits under the scene at size 76, with the background at quarter alpha
    /// and half scale. Play view: the camera sits under the player at size 25, with the background
    /// opaque at full scale. Both then use the full viewport and are re-centred.
    /// </summary>
    void AdjustCamera()
    {
        if (Edit)
        {
            //エディットカメラに切り替え
            gameCamera.transform.SetParent(transform);
            gameCamera.orthographicSize = 76;
            mapBackground.color = new Color(1, 1, 1, 0.25f);
            mapBackground.gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
        }
        else
        {
            //ゲームカメラに切り替え
            gameCamera.transform.SetParent(unitSpawner.PlayerUnit.transform);
            gameCamera.orthographicSize = 25;
            mapBackground.color = new Color(1, 1, 1, 1);
            mapBackground.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        }

        //画面分割を解除
        gameCamera.rect = new Rect(0, 0, 1, 1);
        UpdateGameCamera();
    }

    /// <summary>
    /// 手動でマップをリロード
    /// </summary>
    void RedrawMap(PathPointState[,] map)
    {
        //ドアは通路にして座標を記録し、後でユニットとして生成する
        List<Coord> doors = new List<Coord>();
        for (int i = 0; i < mapManager.MapSize.x; ++i)
        {
            for (int j = 0; j < mapManager.MapSize.y; ++j)
            {
                if (map[i, j] == PathPointState.Door)
                {
                    doors.Add(new Coord(i, j));
                    map[i, j] = PathPointState.Path;
                }
                mapManager.SetMapPoint(new Coord(i, j), map[i, j]);
            }
        }

        //ドアをユニットに
        foreach (var coord in doors)
        {
            unitSpawner.CreateUnit(coord, PathPointState.Door, 100);
        }
    }

    /// <summary>
    /// マップをデフォルトに
    /// </summary>
    void ResetMap()
    {
        for (int i = 0; i < mapManager.MapSize.x; ++i)
        {
            for (int j = 0; j < mapManager.MapSize.y; ++j)
            {
                mapManager.SetMapPoint(new Coord(i, j), PathPointState.Path);
            }
        }
    }
    /// <summary>
    /// Entry point ConstructionContractor uses to write a single tile.
    /// </summary>
    public void SetMapPointState(Coord point, PathPointState state)
    {
        mapManager.SetMapPoint(point, state);
    }

    /// <summary>
    /// Cycles the player's sprite in fixed order: Vermelio, Dorothy, Human, OldMan, Acorn, Fantine,
    /// then the four Cosette colours and back to Vermelio. Any other value restarts at Vermelio.
    /// The texture data is then refetched for the new type.
    /// </summary>
    void ChangePlayerCharaTexture()
    {
        switch (unitSpawner.PlayerUnit.SpriteType)
        {
            case SpriteTypes.Vermelio:
                unitSpawner.PlayerUnit.SpriteType = SpriteTypes.Dorothy;
                break;

            case SpriteTypes.Dorothy:
                unitSpawner.PlayerUnit.SpriteType = SpriteTypes.Human;
                break;

            case SpriteTypes.Human:
                unitSpawner.PlayerUnit.SpriteType = SpriteTypes.OldMan;
                break;

            case SpriteTypes.OldMan:
                unitSpawner.PlayerUnit.SpriteType = SpriteTypes.Acorn;
                break;

            case SpriteTypes.Acorn:
                unitSpawner.PlayerUnit.SpriteType = SpriteTypes.Fantine;
                break;

            case SpriteTypes.Fantine:
                unitSpawner.PlayerUnit.SpriteType = SpriteTypes.CosetteRed;
                break;

            case SpriteTypes.CosetteRed:
                unitSpawner.PlayerUnit.SpriteType = SpriteTypes.CosetteBlue;
                break;
            case SpriteTypes.CosetteBlue:
                unitSpawner.PlayerUnit.SpriteType = SpriteTypes.CosetteGreen;
                break;
            case SpriteTypes.CosetteGreen:
                unitSpawner.PlayerUnit.SpriteType = SpriteTypes.CosettePurple;
                break;
            case SpriteTypes.CosettePurple:
                unitSpawner.PlayerUnit.SpriteType = SpriteTypes.Vermelio;
                break;
            default:
                unitSpawner.PlayerUnit.SpriteType = SpriteTypes.Vermelio;
                break;
        }
        UnitTextureData unitTextureData = textureManager.GetUnitTextureData(unitSpawner.PlayerUnit.SpriteType);
        unitSpawner.PlayerUnit.UnitTextureData = unitTextureData;
    }

    /// <summary>
    /// Tweens the alpha of the filter's Image toward endValue over duration seconds; Awake chains
    /// on its emission to sequence the fades.
    /// </summary>
    System.IObservable<Unit> Fade(float endValue, float duration)
    {
        Image image = filter.GetComponent<Image>();
        return Otogi.DOTweenExtensions.ToAlphaObservable(() => image.color, co => image.color = co, endValue, duration);
    }

    /// <summary>
    /// Freezes units, timer and UI, then plays the game-over animation. The elapsed whole seconds
    /// go to the result timer, and the result is shown. A null response falls back to 0 points,
    /// rarity 1 and a fixed text. With Minutes 2 and Seconds 5.7 it sends (int)125.7 = 125 and
    /// shows 2:05.
    /// </summary>
    public void GameOverInitialize(UnitTextureData playerData, UnitTextureData enemyData)
    {
        doUpdate = false;
        timer.DoUpdate = false;
        gameUI.SetActive(false);

        gameOver.Play(enemyData, soundManager)
            .SelectMany(_ =>
            {
                var second = (int)(timer.Minutes * 60 + timer.Seconds);
                return result.StopResultTimer(second, selectedCharacterData.CharacterType);
            })
            .Subscribe(resultData =>
            {
                result.Show(new ResultShowData
                {
                    Minutes = timer.Minutes,
                    Seconds = (int) timer.Seconds,
                    Points = resultData?.ReceivedPoints ?? 0,
                    Rarity = (int?)resultData?.PhraseRarity ?? 1,
                    Text = resultData?.Phrase ?? "0：珂賽珂賽",
                });
            })
            .AddTo(this);
    }

    /// <summary>
    /// Wraps the polling coroutine as an observable that completes once the animation passes the
    /// given point.
    /// </summary>
    private static System.IObservable<Unit> WaitEndAnimationObservable(Animator animator, float time)
    {
        return WaitEndAnimationEnumerable(animator, time).ToObservable();
    }

    /// <summary>
    /// Skips one frame so the animator can enter its new state. It then polls layer 0 until
    /// normalizedTime exceeds time, where 1.0 is one full play, or stops if the animator is
    /// destroyed.
    /// </summary>
    private static IEnumerator WaitEndAnimationEnumerable(Animator animator, float time)
    {
        yield return null;

        var info = animator.GetCurrentAnimatorStateInfo(0);
        while (info.normalizedTime <= time)
        {
            if (!animator) break;

            info = animator.GetCurrentAnimatorStateInfo(0);
            yield return null;
        }
    }

    /// <summary>
    /// Creates the four effects once, inactive and centred. Entry effects go under gameUI, so they
    /// hide with it in edit mode and on game over; push and contact effects go under the scene.
    /// Their volume is copied from the global SE volume only here.
    /// </summary>
    private void SetEffects()
    {
        fantineEntryEffect = Instantiate(fantineEntryEffectPrefab);
        fantineEntryEffect.SetActive(false);
        fantineEntryEffect.transform.SetParent(gameUI.transform);
        fantineEntryEffect.transform.localScale = new Vector3(1, 1, 1);
        fantineEntryEffect.transform.localPosition = new Vector3(0, 0, 0);

        cosetteEntryEffect = Instantiate(cosetteEntryEffectPrefab);
        cosetteEntryEffect.SetActive(false);
        cosetteEntryEffect.transform.SetParent(gameUI.transform);
        cosetteEntryEffect.transform.localScale = new Vector3(1, 1, 1);
        cosetteEntryEffect.transform.localPosition = new Vector3(0, 0, 0);

        pushEffect = Instantiate(pushEffectPrefab);
        pushEffect.SetActive(false);
        pushEffect.transform.SetParent(gameObject.transform); ;
        pushEffect.transform.localScale = new Vector3(1, 1, 1);
        pushEffect.transform.localPosition = new Vector3(0, 0, 0);
        pushEffect.GetComponent<AudioSource>().volume = Global.AudioMng.SE.volume;

        enemyContactEffect = Instantiate(enemyContactEffectPrefab);
        enemyContactEffect.SetActive(false);
        enemyContactEffect.transform.SetParent(gameObject.transform); ;
        enemyContactEffect.transform.localScale = new Vector3(1, 1, 1);
        enemyContactEffect.transform.localPosition = new Vector3(0, 0, 0);
        enemyContactEffect.GetComponent<AudioSource>().volume = Global.AudioMng.SE.volume;


    }
    /// <summary>
    /// position is local to this scene's transform; the off-then-on toggle restarts the effect if
    /// it is still playing.
    /// </summary>
    public void PlayPushEffect(Vector3 position)
    {
        pushEffect.transform.localPosition = position;
        pushEffect.SetActive(false);

        pushEffect.SetActive(true);
    }
    public void PlayEnemyContact(Vector3 position)
    {
        enemyContactEffect.transform.localPosition = position;
        enemyContactEffect.SetActive(false);

        enemyContactEffect.SetActive(true);
    }

    /// <summary>
    /// Plays the special sound and hides the ceiling that covers the hidden room.
    /// </summary>
    public void OpenHiddenRoom()
    {
        soundManager.PlaySpecialSound();
        hiddenRoomCelling.gameObject.SetActive(false);
    }

    /// <summary>
    /// Marks x 10..37 by y 0..3 (112 cells) and x 30..37 at y 4 (8 cells) as restricted. It then
    /// sets (29, 2), inside that block, as the Trigger cell. The save button turns this cell back
    /// to Path.
    /// </summary>
    public void InitializeHiddenRoom()
    {
        //ギミック部分マス：侵入不可
        for (int i = 10; i < 38; ++i)
        {
            for (int j = 0; j < 4; ++j)
            {
                mapManager.LogicMap.GetPoint(new Coord(i, j)).IsRestricted = true;
            }
        }

        //ギミック部分マス下方
        for (int i = 30; i < 38; ++i)
        {
            mapManager.LogicMap.GetPoint(new Coord(i, 4)).IsRestricted = true;
        }

        //ギミック起動部分
        mapManager.LogicMap.GetPoint(new Coord(29, 2)).State = PathPointState.Trigger;
    }
}
