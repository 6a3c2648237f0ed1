// BattleObjectManagerクラス
using UnityEngine;
using UnityEngine.UI;
using Lanvinex.BattleEngine.Models;
using Otogi.Battle.Objects;
using Otogi.Battle.Components;

namespace Otogi.Battle.Managements
{
    /// バトルにあるオブジェクトの管理クラス
    public class BattleObjectManager : MonoBehaviour
    {
        /// メインカメラ
        [SerializeField] private Camera mainCamera;

        /// 背景
        [SerializeField] private Image[] backgrounds;

        /// オブジェクト
        [SerializeField] private BattleChainSkillObject battleChainSkillObject;
            /// <summary>
            /// Lock image whose sprite InitializeObjects sets without a null check, so it must be
            /// assigned in the Inspector before initialization runs. The per-monster lock buttons
            /// are kept separately, in MonsterLockData.
            /// </summary>
            [SerializeField] private Image monsterLock;

        /// <summary>
        /// Optional in the scene. InitializeObjects checks it for null before initializing it, so
        /// GetSelectMonsterViewObject can return null when it is left unassigned.
        /// </summary>
        [SerializeField] private Otogi.Battle.Objects.BattleSelectMonsterViewObject battleSelectMonsterViewObject;
        /// <summary>
        /// Its transform becomes the parent of the mission status panel created in
        /// InitializeMissionStatusPanel, so that method needs this reference assigned.
        /// </summary>
        [SerializeField] private BattleConfigurationObject battleConfigurationObject;
        [SerializeField] private BattleConnectedObject battleConnectedObject;
        [SerializeField] private BattleInformationObject battleInformationObject;
        /// <summary>
        /// The countdown, participant, stamp and war record objects are optional. InitializeObjects
        /// and GetStampObject check each of them for null before calling into it, while the getters
        /// return them as they are.
        /// </summary>
        [SerializeField] private BattleCountDownObject battleCountDownObject;
        [SerializeField] private BattleParticipantObject battleParticipantObject;
        /// <summary>
        /// Opened or closed on every call to GetStampObject, depending on the battle mode and the
        /// stamp list.
        /// </summary>
        [SerializeField] private BattleStampObject battleStampObject;
        [SerializeField] private BattleWarRecordObject battleWarRecordObject;
        [Header("Group")]
        [SerializeField] private MonsterPositionGroup monsterPositionGroup;
        /// <summary>
        /// InitializeObjects sets the sprite of StartFade. Filter and FieldFilter are only stored.
        /// </summary>
        [SerializeField] private FadeGroup fadeGroup;
        [SerializeField] private DamageTextGroup damageTextGroup;
        [SerializeField] private MonsterStatusGroup monsterStatusGroup;
        /// <summary>
        /// Holds AuraInfo, which InitializeObjects initializes with the sprite manager without a
        /// null check.
        /// </summary>
        [SerializeField] private MonsterStateInfoGroup monsterStatusInfoGroup;
        [SerializeField] private TurnGroup turnGroup;
        [SerializeField] private PassiveGroup passiveGroup;
        /// <summary>
        /// During InitializeObjects, each orb in Orbs gets a sprite chosen by its Type.
        /// </summary>
        [SerializeField] private OrbGroup orbGroup;
        [SerializeField] private FieldEffectGroup fieldEffectGroup;
        [SerializeField] private WindowGroup windowGroup;
        [SerializeField] private SkillCardGroup skillCardGroup;
        [SerializeField] private ItemGroup itemGroup;
        [SerializeField] private PhaseGroup phaseGroup;
        [SerializeField] private SkillNameGroup skillNameGroup;
        [SerializeField] private BombGroup bombGroup;
        [SerializeField] private DropGroup dropGroup;
        [SerializeField] private TimerGroup timerGroup;
        [SerializeField] private SpecialCardBoxGroup specialCardBoxGroup;
        /// <summary>
        /// Null until InitializeMissionStatusPanel first runs. That method creates the panel once
        /// and reuses it on every later call.
        /// </summary>
        public Otogi.Battle.Components.MissionStatusPanel MissionStatusPanel { get;private set; } 
        /// <summary>
        /// Gives each background layer a sprite chosen by its array index, then enables it. The
        /// index into backgrounds also selects the layer name.
        /// </summary>
        public void SetBackground()
        {
            // Layer names by index: backgrounds[0] gets "back", [1] gets "middle" and [2] gets
            // "front". The loop reads name[i] for every entry of backgrounds, so that array may
            // hold at most three images.
            string[] name = { "back", "middle", "front" };

            for (int i = 0; i < this.backgrounds.Length; ++i)
            {
                // Example: i = 2 builds the key "battle_bg_front", which is then looked up in
                // Global.ResourceMng.bg.
                var sprite = string.Format("battle_bg_{0}", name[i]);
                this.backgrounds[i].sprite = Global.ResourceMng.bg[sprite];
                this.backgrounds[i].enabled = true;
            }
        }
        /// <summary>
        /// Client API saved by InitializeObjects. InitializeMissionStatusPanel passes it on, so
        /// InitializeObjects has to run before that method, or the panel receives a null api.
        /// </summary>
        private BattleClientApi api;
        /// <summary>
        /// Wires the battle UI to the client API. It sets the background, lock, fade, turn,
        /// balloon, orb and phase sprites, then hands the sprite manager to the child objects so
        /// they can load their own images. Objects wrapped in a null check below are optional;
        /// every other one is dereferenced directly and must be assigned.
        /// </summary>
        public void InitializeObjects(BattleClientApi api)
        {
            // Saved first, so later calls such as InitializeMissionStatusPanel can reuse the same
            // API.
            this.api = api;
            //BG設定
            this.SetBackground();

            // モンスターロック
            this.monsterLock.sprite = api.BattleSpriteManager.GetSprite(41, "Basic");

            // 黒フェード
            this.fadeGroup.StartFade.sprite = api.BattleSpriteManager.GetSprite(61, "Basic");

            // ターン
            this.turnGroup.Text.sprite = api.BattleSpriteManager.GetSprite(72, "Basic");

            // 吹き出し
            this.passiveGroup.LeaderSkill.GetComponent<Image>().sprite = api.BattleSpriteManager.GetBaloon(0); // リーダースキル
            // Each passive slot gets its own balloon index, and the trailing comments name the
            // slot. The Image is fetched from the GameObject of the passive object, so that
            // GameObject must carry an Image component.
            this.passiveGroup.SoulSkill.GetComponent<Image>().sprite = api.BattleSpriteManager.GetBaloon(14); // 魂スキル
            this.passiveGroup.LeaderSpiritSkill.GetComponent<Image>().sprite = api.BattleSpriteManager.GetBaloon(1); // 精霊スキル
            this.passiveGroup.FoodSkill.GetComponent<Image>().sprite = api.BattleSpriteManager.GetBaloon(2); // 食事

            // These child objects receive the sprite manager so they can set up their own sprites.
            // MenuObject receives the whole API instead.
            this.monsterStatusInfoGroup.AuraInfo.Initialize(api.BattleSpriteManager);
            this.windowGroup.MenuObject.Initialize(api);
            this.windowGroup.RetireObject.Initialize(api.BattleSpriteManager);

            //アイテム
            this.itemGroup.ItemButton.Initialize(api.BattleSpriteManager);
            this.itemGroup.ItemList.Initialize(api.BattleSpriteManager);

            // フェイズ
            this.phaseGroup.Player.enabled = false;
            this.phaseGroup.Enemy.enabled = false;

            // The sprite is picked from each orb's Type. For example, an EmpoweredOrb gets sprite
            // 162 and a PlayerEmpoweringOrb gets sprite 219.
            foreach (var orb in this.orbGroup.Orbs)
            {
                switch (orb.Type)
                {
                    case BattleOrbObject.OrbType.NormalOrb:
                        orb.Sprite = api.BattleSpriteManager.GetSprite(60, "Basic");
                        break;
                    case BattleOrbObject.OrbType.EmpoweredOrb:
                        orb.Sprite = api.BattleSpriteManager.GetSprite(162, "Basic");
                        break;
                    case BattleOrbObject.OrbType.BossEpoweringOrb:
                        orb.Sprite = api.BattleSpriteManager.GetSprite(218, "Basic");
                        break;
                    case BattleOrbObject.OrbType.PlayerEmpoweringOrb:
                        orb.Sprite = api.BattleSpriteManager.GetSprite(219, "Basic");
                        break;
                    // Any other orb type falls back to the same sprite as NormalOrb, so every orb
                    // ends up with a sprite.
                    default:
                        orb.Sprite = api.BattleSpriteManager.GetSprite(60, "Basic");
                        break;
                }
            }

            // The AUTO battle size uses its own pair of phase sprites. Every other size shares the
            // second pair.
            if (api.BattleSize == BattleSizes.AUTO)
            {
                this.phaseGroup.Player.sprite = api.BattleSpriteManager.GetSprite(181, "Basic");
                this.phaseGroup.Enemy.sprite = api.BattleSpriteManager.GetSprite(182, "Basic");
            }
            else
            {
                this.phaseGroup.Player.sprite = api.BattleSpriteManager.GetSprite(166, "Basic");
                this.phaseGroup.Enemy.sprite = api.BattleSpriteManager.GetSprite(167, "Basic");
            }

            //オーラウィンドウ
            if (this.monsterStatusGroup.AuraWindow != null)
            {
                this.monsterStatusGroup.AuraWindow.Initialize(api.BattleSpriteManager);
            }

            //モンスター選択
            if (this.battleSelectMonsterViewObject != null)
            {
                // Unlike the other objects, this one also receives the battle size.
                this.battleSelectMonsterViewObject.Initialize(api.BattleSpriteManager, api.BattleSize);
            }
            
            //封殺スキル
            if (this.bombGroup.BattleBombObject != null)
            {
                this.bombGroup.BattleBombObject.Initialize(api.BattleSpriteManager);
            }

            //カウントダウン
            if (this.battleCountDownObject != null)
            {
                this.battleCountDownObject.Initialize(api.BattleSpriteManager);
            }

            //参加人数
            if (this.battleParticipantObject != null)
            {
                this.battleParticipantObject.Initialize(api.BattleSpriteManager);
            }

            //バトル経過
            if (this.battleWarRecordObject != null)
            {
                // Receives this manager as well as the sprite manager.
                this.battleWarRecordObject.Initialize(this, api.BattleSpriteManager);
            }
        }

        #region オブジェクトの取得
        /// カメラの取得
        public Camera GetCamera()
        {
            return mainCamera;
        }

        /// 背景
        public Image[] GetBackground()
        {
            return backgrounds;
        }

        /// <summary>
        /// Like every getter in this region, this returns the Inspector reference directly with no
        /// check. References that InitializeObjects treats as optional can therefore come back
        /// null.
        /// </summary>
        public BattleChainSkillObject GetBattleChainSkillObject()
        {
            return battleChainSkillObject;
        }

        public Image GetMonsterLock()
        {
            return monsterLock;
        }

        public BattleConfigurationObject GetBattleConfigurationObject()
        {
            return battleConfigurationObject;
        }

        public BattleConnectedObject GetBattleConnectedObject()
        {
            return battleConnectedObject;
        }

        public BattleInformationObject GetBattleInformationObject()
        {
            return battleInformationObject;
        }

        public BattleCountDownObject GetBattleCountDownObject()
        {
            return battleCountDownObject;
        }

        public BattleParticipantObject GetBattleParticipantObject()
        {
            return battleParticipantObject;
        }

        public Otogi.Battle.Objects.BattleStampObject GetBattleStampObject()
        {
            return battleStampObject;
        }

        public Otogi.Battle.Objects.BattleWarRecordObject GetBattleWarRecordObject()
        {
            return battleWarRecordObject;
        }

        public MonsterPositionGroup GetMonsterPositionGroup()
        {
            return monsterPositionGroup;
        }

        public FadeGroup GetFadeGroup()
        {
            return fadeGroup;
        }

        public DamageTextGroup GetDamageTextGroup()
        {
            return damageTextGroup;
        }

        public MonsterStatusGroup GetMonsterStatusGroup()
        {
            return monsterStatusGroup;
        }

        public MonsterStateInfoGroup GetMonsterStatusInfoGroup()
        {
            return monsterStatusInfoGroup;
        }

        public TurnGroup GetTurnGroup()
        {
            return turnGroup;
        }

        public PassiveGroup GetPassiveGroup()
        {
            return passiveGroup;
        }

        public OrbGroup GetOrbGroup()
        {
            return orbGroup;
        }

        public FieldEffectGroup GetFieldEffectGroup()
        {
            return fieldEffectGroup;
        }

        public WindowGroup GetWindowGroup()
        {
            return windowGroup;
        }

        public SkillCardGroup GetSkillCardGroup()
        {
            return skillCardGroup;
        }

        /// <summary>
        /// Returns battleSelectMonsterViewObject, which is null when it is left unassigned in the
        /// scene.
        /// </summary>
        public BattleSelectMonsterViewObject GetSelectMonsterViewObject()
        {
            return this.battleSelectMonsterViewObject;
        }

        public ItemGroup GetItemGroup()
        {
            return itemGroup;
        }

        public PhaseGroup GetPhaseGroup()
        {
            return phaseGroup;
        }

        public SkillNameGroup GetSkillNameGroup()
        {
            return skillNameGroup;
        }

        public BombGroup GetBombGroup()
        {
            return bombGroup;
        }

        public DropGroup GetDropGroup()
        {
            return dropGroup;
        }

        public TimerGroup GetTimerGroup()
        {
            return timerGroup;
        }
        /// <summary>
        /// Maps a battle-engine position to the slot data for its side. Value is 1-based, so it
        /// must lie between 1 and the length of that side's array; anything outside that range
        /// makes the array access throw.
        /// </summary>
        public BattleObjectManager.MonsterPositionData GetMonsterPosition(
            Lanvinex.BattleEngine.Models.MonsterPosition position)
        {
            switch(position.Side)
            {
                case BattlefieldSide.Right:
                    // Example: Side Right with Value 3 reads RightPosition[2]. Value 1 reads the
                    // first slot.
                    return monsterPositionGroup.RightPosition[position.Value -1];
                case BattlefieldSide.Left:
                    return monsterPositionGroup.LeftPosition[position.Value -1];
                case BattlefieldSide.Middle:
                    return monsterPositionGroup.MiddlePosition[position.Value -1];
            }
            // Any side other than Right, Left or Middle yields null, so callers must handle a null
            // result. spiritPosition is never returned here.
            return null;
        }

        public SpecialCardBoxGroup GetSpecialCardBoxGroup()
        {
            return this.specialCardBoxGroup;
        }
        
        /// <summary>
        /// Has a side effect: each call opens or closes the stamp object before returning it, and
        /// the Open call receives the given api rather than the stored one.
        /// </summary>
        public BattleStampObject GetStampObject(BattleClientApi api)
        {
            if (this.battleStampObject != null)
            {
                // Opens only when the mode is BOTH and Global.BattleMng.StampList has at least one
                // entry. An empty list closes the stamp object, even in BOTH mode.
                if (api.BattleMode == BattleModes.BOTH && Global.BattleMng.StampList.Length != 0)
                {
                    this.battleStampObject.Open(api);
                }
                else
                {
                    this.battleStampObject.Close();
                }
            }
            // Returned even when it is null; in that case neither Open nor Close is called.
            return this.battleStampObject;
        }
        #endregion
        /// <summary>
        /// Builds the mission status panel lazily from a Resources prefab, then initializes it with
        /// the stored api on every call, including calls that reuse an existing panel.
        /// </summary>
        public void InitializeMissionStatusPanel()
        {
            if(this.MissionStatusPanel == null)
            {
                // The path is relative to a Resources folder. The prefab must carry a
                // MissionStatusPanel component; otherwise the property stays null and the
                // Initialize call at the end of this method fails.
                var missionStatusPanelPrefab = Resources.Load <GameObject>("BattlePrefabs/MissionStatusPanel");
                var missionStatusPanel = GameObject.Instantiate <GameObject>(missionStatusPanelPrefab);
                // SetParent without a second argument keeps the panel's world transform, so its
                // local scale, position and rotation are set explicitly right after.
                missionStatusPanel.transform.SetParent(this.battleConfigurationObject.transform);
                // Moving it to first sibling draws it beneath the configuration object's other
                // children in UI order.
                missionStatusPanel.transform.SetAsFirstSibling();
                missionStatusPanel.transform.localScale = Vector3.one;
                // A fixed offset in the parent's local space; it does not depend on screen size.
                missionStatusPanel.transform.localPosition = new Vector3(-70, -20, 0);
                missionStatusPanel.transform.rotation = Quaternion.Euler(0,0,0);
                this.MissionStatusPanel = missionStatusPanel.GetComponent<Otogi.Battle.Components.MissionStatusPanel>();
            }
            // The second argument is always true here. The api comes from InitializeObjects, so
            // that method must have run first.
            this.MissionStatusPanel.Initialize(this.api,true);
        }

    #region 位置情報
    /// <summary>
    /// モンスター配置に関するデータ
    /// </summary>
    [System.Serializable]
    public class MonsterPositionData
    {
        /// モンスター配置位置
        public Transform Position;
        /// ステータス配置位置
        public Transform StatusPosition;
        /// ステート表示オブジェクト
        public BattleStateNavigationObject StateNavigationObject;
        /// スキルロック
        public Image SkillLock;
        /// モンスターロック情報
        public MonsterLockData MonsterLockData;
        /// オーラボタン情報
        public MonsterAuraData AuraData;
        /// スキルボタン情報
        public MonsterSkillData SkillData;
    }

    /// <summary>
    /// モンスターのオーラボタン情報
    /// </summary>
    [System.Serializable]
    public class MonsterAuraData
    {
        /// 表示オブジェクトがオーラかオーラ封殺か
        public BattleAuraManager.ObjectType ObjectType;
        /// オーラ表示の時画像を左揃えにするかの設定
        public BattleAuraManager.PositionType PositionType;
    }

    /// <summary>
    /// モンスターのスキルボタン情報
    /// </summary>
    [System.Serializable]
    public class MonsterSkillData
    {
        /// カード
        public Transform CardBox;
        /// キャラクター画像の大きさ(スキル名を表記するのに使用)
        public Transform CharacterRect;
        /// スキル選択ボタンの画像
        public Image SelectButtonImage;
        /// スキル選択ボタン
        public Button SelectButton;
        /// カードオブジェクトの種類
        public BattleSkillCardManager.CardObjectType CardObjectType;
    }

    /// <summary>
    /// モンスターのロックデータ
    /// </summary>
    [System.Serializable]
    public class MonsterLockData
    {
        /// ロックボタン
        public Button Button;
        /// ロック状態
        public BattleManager.MonsterLockType Type;
    }

    /// <summary>
    /// 各位置のデータ
    /// </summary>
    [System.Serializable]
    public class PositionGroupData
    {
        /// グループ取得
        public Transform Group;
        /// キャラクターの出現位置
        public Transform StartingPoint;
        /// 死亡時の爆破位置(プレイヤーのみ)
        public Transform PlayerExplosionPoint;
        /// フィールドエフェクトの起点
        public Transform SpawnPoint;
    }

    /// <summary>
    /// モンスターの配置に影響するデータ
    /// </summary>
    [System.Serializable]
    public class MonsterPositionGroup
    {
        // 左グループ
        public PositionGroupData LeftGroup;
        // 右グループ
        public PositionGroupData RightGroup;
        // 中身グループ
        public PositionGroupData MiddleGroup;
        /// 左軍のモンスター配置
        public MonsterPositionData[] LeftPosition;
        /// 右軍のモンスター配置
        public MonsterPositionData[] RightPosition;
        /// 中身軍のモンスター配置
        public MonsterPositionData[] MiddlePosition;

        /// 精霊ステータス
        public MonsterPositionData spiritPosition;
    }
    #endregion

    #region 枠
    ///各オブジェクト枠
    // フェード枠
    [System.Serializable]
    public class FadeGroup
    {
        // (スタート時)フェード
        public Image StartFade;
        /// 出来事フェードフィルター
        public Image Filter;
        /// モンスター専用ダメージ演出フィールド画像フィルター
        public Image FieldFilter;
    }

    // ダメージ枠
    [System.Serializable]
    public class DamageTextGroup
    {
        // 位置情報
        public Transform Parent;
        /// <summary>
        /// Damage text objects assigned in the Inspector. This class only stores them and hands
        /// them out through GetDamageTextGroup.
        /// </summary>
        public Otogi.Battle.Objects.BattleDamageObject Weakness;
        public Otogi.Battle.Objects.BattleDamageObject Critical;
        public Otogi.Battle.Objects.BattleDamageObject Miss;
        public Otogi.Battle.Objects.BattleDamageRecordObject Record;
    }

    // モンスターステータス枠
    [System.Serializable]
    public class MonsterStatusGroup
    {
        // 位置情報
        public Transform Parent;

        /// <summary>
        /// One status object per kind of combatant. These are only stored here and are read by
        /// callers of GetMonsterStatusGroup; only AuraWindow below is touched by InitializeObjects,
        /// after a null check.
        /// </summary>
        public Otogi.Battle.Objects.BattleStatusObject PlayerStatus;
        public Otogi.Battle.Objects.BattleStatusObject EnemyStatus;
        public Otogi.Battle.Objects.BattleStatusObject BossStatus;
        public Otogi.Battle.Objects.BattleStatusObject FinishingMoveStatus;
        public Otogi.Battle.Objects.BattleStatusObject CageStatus;

        public Otogi.Battle.Objects.BattleAuraStateObject[] AuraStates;

        // オーラウィンドウ
        public BattleAuraWindowObject AuraWindow;

        // ステージ数表示
        public Otogi.Battle.Objects.BattleStageCounterObject StageCounter;
    }

    // モンスター情報枠
    [System.Serializable]
    public class MonsterStateInfoGroup
    {
        // 位置情報
        public Transform Parent;
        /// <summary>
        /// Initialized by InitializeObjects with the sprite manager and no null check, so it must
        /// be assigned.
        /// </summary>
        public Otogi.Battle.Objects.BattleAuraInfoObject AuraInfo;
    }

    // ターン枠
    [System.Serializable]
    public class TurnGroup
    {
        // 位置情報
        public Transform Parent;
        /// <summary>
        /// InitializeObjects sets the sprite of Text. Numbers is not touched by this class.
        /// </summary>
        public Image Text;
        public Image[] Numbers;
    }

    // パッシブ枠
    [System.Serializable]
    public class PassiveGroup
    {
        // 位置情報
        public RectTransform Parent;

        /// <summary>
        /// LeaderSkill, SoulSkill, LeaderSpiritSkill and FoodSkill receive balloon sprites in
        /// InitializeObjects. PassiveObject receives none.
        /// </summary>
        public Otogi.Battle.Objects.BattlePassiveObject LeaderSkill;
        public Otogi.Battle.Objects.BattlePassiveObject LeaderSpiritSkill;
        public Otogi.Battle.Objects.BattlePassiveObject FoodSkill;
        public Otogi.Battle.Objects.BattlePassiveObject PassiveObject;
        public Otogi.Battle.Objects.BattlePassiveObject SoulSkill;
    }

    // オーブ枠
    [System.Serializable]
    public class OrbGroup
    {
        // 位置情報
        public Transform Parent;

        // オーブの終着点
        public Transform EndPoint;

        // プリハブリンク
        public BattleOrbObject[] Orbs;
    }

    // フィールドエフェクト枠
    [System.Serializable]
    public class FieldEffectGroup
    {
        // プレイヤーフィールドエフェクトの発生位置
        public Transform PlayerFieldPosition;
        // エネミーフィールドエフェクトの発生位置
        public Transform EnemyFieldPosition;
        // 背景エフェクトの発生位置
        public Transform Background;
    }

    // ウィンドウ枠
    [System.Serializable]
    public class WindowGroup
    {
        /// <summary>
        /// Both are initialized in InitializeObjects without null checks and so must be assigned.
        /// RescueWindow is only stored.
        /// </summary>
        public Otogi.Battle.Objects.BattleMenuObject MenuObject;
        public Otogi.Battle.Objects.BattleRetireObject RetireObject;
        //救助
        public RescueWindow RescueWindow;
    }

    // スキルカード枠
    [System.Serializable]
    public class SkillCardGroup
    {
        // 位置情報
        public Transform CardCase;

        /// <summary>
        /// Only stored and exposed through GetSkillCardGroup; no sprite is set here.
        /// </summary>
        public Otogi.Battle.Objects.BattleSkillCardObject CardType1;
        public Otogi.Battle.Objects.BattleSkillCardObject CardType2;
        public Otogi.Battle.Objects.BattleSkillCardObject SpecialCard;
    }

    // アイテム
    [System.Serializable]
    public class ItemGroup
    {
        /// <summary>
        /// Both are initialized with the sprite manager in InitializeObjects and must be assigned.
        /// </summary>
        public Otogi.Battle.Objects.BattleItemButtonObject ItemButton;

        public Otogi.Battle.Objects.BattleItemListObject ItemList;
    }

    // フェイズ枠
    [System.Serializable]
    public class PhaseGroup
    {
        /// <summary>
        /// Disabled in InitializeObjects and given a sprite pair that depends on whether the battle
        /// size is AUTO.
        /// </summary>
        public Image Player;
        public Image Enemy;
    }

    // スキル名
    [System.Serializable]
    public class SkillNameGroup
    {
        public Transform SkillNameParent;

        public Otogi.Battle.Objects.BattleSkillNameObject BattleSkillNameObject;

        // 各モンスター用の位置Y情報

        public Positioning PlayerPositioning;
        /// <summary>
        /// Each kind of combatant keeps its own X and Y pair for placing skill names.
        /// </summary>
        public Positioning EnemyPositioning;
        public Positioning BossPositioning;

        /// <summary>
        /// スキル名表示オブジェクトの位置を決定する位置情報
        /// </summary>
        [System.Serializable]
        public class Positioning
        {
            /// <summary>
            /// Plain coordinates set in the Inspector. This class stores them but never reads them.
            /// </summary>
            public float X;
            public float Y;
        }
    }

    // 封殺スキル枠
    [System.Serializable]
    public class BombGroup
    {
        // 位置情報
        public Transform Parent;

        /// <summary>
        /// Initialized only when assigned, because InitializeObjects checks it for null first.
        /// </summary>
        public Otogi.Battle.Objects.BattleBombObject BattleBombObject;
    }

    // ドロップアイテム枠
    [System.Serializable]
    public class DropGroup
    {
        // 位置情報
        public Transform Parent;

        /// <summary>
        /// Only stored and exposed through GetDropGroup.
        /// </summary>
        public Otogi.Battle.Objects.BattleDropObject BattleDropObject;
    }

    // タイマー枠
    [System.Serializable]
    public class TimerGroup
    {
        /// <summary>
        /// Both timers are only stored and exposed through GetTimerGroup.
        /// </summary>
        public Otogi.Battle.Objects.BattleTurnTimerObject Turn;
        public Otogi.Battle.Objects.BattleTimeAttackObject Attack;
    }

    // 特殊スキル枠
    [System.Serializable]
    public class SpecialCardBoxGroup
    {
        // 位置情報
        public Transform Placeholder;
    }
    #endregion
    }
}
