/*
 * Holds one shared battle-session object made of lookup tables plus per-battle state. The tables
 * map skill effects, attributes, box types, weapon categories, boss IDs and skill categories to
 * icon IDs, display text, effect names and colors. They are public mutable fields filled when the
 * object is built, so every caller that goes through Instance reads and can change the same
 * dictionaries. InitializedConfiguration turns the user's slash-separated battle preference string
 * into a Configuration. It must run before anything reads Config, which stays null until something
 * assigns it. Nested types carry victory results, raid toggles, state bit flags and the
 * manual/auto mode.
 */
using System;
using System.Collections.Generic;
using Lanvinex.BattleEngine.Models;
using ObjectPool;
using Albevio.ApiClients;
using Otogi.ApiClients;
using UnityEngine;
using UnityEngine.UI;
using Attribute = Lanvinex.BattleEngine.Models.Attribute;
using SkillEffectTypes = Lanvinex.BattleEngine.Models.SkillEffectTypes;
using WeaponCategory = Lanvinex.BattleEngine.Models.WeaponCategory;

/// <summary>
/// A singleton: the private constructor blocks outside construction, so Instance is the only way to
/// get an object, and all the tables and battle properties below belong to that single object.
/// </summary>
public class BattleManager
{
    /// <summary>
    /// Backing field for Instance; null until the first read of Instance creates the object.
    /// </summary>
    private static BattleManager _instance;

    //Dictionary<スキル効果種類, Dictionary<変更方式, アイコンID>>
    public Dictionary<SkillEffectTypes, Dictionary<SkillEffectModifiers, string>> AppliedIdList =
        new Dictionary<SkillEffectTypes, Dictionary<SkillEffectModifiers, string>> {
            {
                SkillEffectTypes.AttackPowerEffect,
                new Dictionary<SkillEffectModifiers, string> {
                    {SkillEffectModifiers.Increase,  "2"}, {SkillEffectModifiers.Decrease, "16"}
                }
            }, {
                SkillEffectTypes.DefenceEffect,
                new Dictionary<SkillEffectModifiers, string> {
                    {SkillEffectModifiers.Increase, "3"}, {SkillEffectModifiers.Decrease, "17"}
                }
            }, {
                SkillEffectTypes.MagicalAttackPowerEffect, new Dictionary<SkillEffectModifiers, string> {
                    {SkillEffectModifiers.Increase, "4"}, {SkillEffectModifiers.Decrease, "18"}
                }
            }, {
                SkillEffectTypes.HealingPowerEffect,
                new Dictionary<SkillEffectModifiers, string> {
                    {SkillEffectModifiers.Increase, "5"}, {SkillEffectModifiers.Decrease, "19"}
                }
            }, {
                SkillEffectTypes.SpeedEffect,
                new Dictionary<SkillEffectModifiers, string> {
                    {SkillEffectModifiers.Increase, "6"}, {SkillEffectModifiers.Decrease, "20"}
                }
            }, {
                SkillEffectTypes.CriticalStrikeChanceEffect,
                new Dictionary<SkillEffectModifiers, string> {
                    {SkillEffectModifiers.Increase, "7"}, {SkillEffectModifiers.Decrease, "21"}
                }
            }, {
                SkillEffectTypes.DamageOverTimeEffect, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "8"}}
            }, {
                SkillEffectTypes.Stun, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "9"}}
            }, {
                SkillEffectTypes.TauntEffect, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "10"}}
            }, {
                SkillEffectTypes.ImmobilityEffect, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "11"}}
            }, {
                SkillEffectTypes.BlindEffect, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "12"}}
            }, {
                SkillEffectTypes.CTFillImpededEffect, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "13"}}
            }, {
                SkillEffectTypes.GrimReaperTagEffect, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "14"}}
            }, {
                SkillEffectTypes.UsingPreventsEffect, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "15"}}
            }, {
                SkillEffectTypes.RecoverHitPointEffect, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "74"}}
            }, {
                SkillEffectTypes.RecoverPowerReductionEffect, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "83"}}
            }, {
                SkillEffectTypes.DamageReductionEffect, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "95"}, {SkillEffectModifiers.Decrease, "118"}}
            }, {
                SkillEffectTypes.ResistanceEffect, new Dictionary<SkillEffectModifiers, string> {
                    {SkillEffectModifiers.ResistanceIncrease, "108"}, {SkillEffectModifiers.ResistanceDecrease, "109"}
                }
            }, {
                SkillEffectTypes.RemainingCTEffect, new Dictionary<SkillEffectModifiers, string> {
                    {SkillEffectModifiers.Increase, "149"}, {SkillEffectModifiers.Decrease, "149"}
                }
            }, {
                SkillEffectTypes.TrueDamageEffect, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "148"}, {SkillEffectModifiers.Decrease, "148"}}
            }, {
                SkillEffectTypes.GiveTargetConcentratedAttack, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "156"}, {SkillEffectModifiers.Decrease, "155"}}
            }, {
                SkillEffectTypes.RecoveryReductionEffect, new Dictionary<SkillEffectModifiers, string> {
                    {SkillEffectModifiers.Increase, "159"}, {SkillEffectModifiers.Decrease, "160"}
                }
            }, {
                SkillEffectTypes.EffectWhenReceivingDamageEffect, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "198"}, {SkillEffectModifiers.Decrease, "198"}}
            }, {
                SkillEffectTypes.DodgeCriticalEffect, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "199"}, {SkillEffectModifiers.Decrease, "199"}}
            },
        };

    /// <summary>
    /// Display text keyed the same way as the icon table above: effect type, then modifier.
    /// OverKillEffect has an entry here but not in the icon table, so the two tables do not share
    /// the same key set. Several effect types have only an Increase entry, and ResistanceEffect
    /// uses ResistanceIncrease/ResistanceDecrease rather than Increase/Decrease. A lookup through
    /// the indexer with a key that is absent throws KeyNotFoundException, so callers must use the
    /// exact modifier each entry was built with, or TryGetValue.
    /// </summary>
    public Dictionary<SkillEffectTypes, Dictionary<SkillEffectModifiers, string>> AppliedDescriptionList =
        new Dictionary<SkillEffectTypes, Dictionary<SkillEffectModifiers, string>> {
            {
                SkillEffectTypes.AttackPowerEffect,
                new Dictionary<SkillEffectModifiers, string> {
                    {SkillEffectModifiers.Increase, "攻擊力提升狀態"}, {SkillEffectModifiers.Decrease, "攻擊力下降狀態"}
                }
            }, {
                SkillEffectTypes.DefenceEffect,
                new Dictionary<SkillEffectModifiers, string> {
                    {SkillEffectModifiers.Increase, "防禦力提升狀態"}, {SkillEffectModifiers.Decrease, "防禦力下降狀態"}
                }
            }, {
                SkillEffectTypes.MagicalAttackPowerEffect, new Dictionary<SkillEffectModifiers, string> {
                    {SkillEffectModifiers.Increase, "攻擊魔力提升狀態"}, {SkillEffectModifiers.Decrease, "攻擊魔力下降狀態"}
                }
            }, {
                SkillEffectTypes.HealingPowerEffect,
                new Dictionary<SkillEffectModifiers, string> {
                    {SkillEffectModifiers.Increase, "回復魔力提升狀態"}, {SkillEffectModifiers.Decrease, "回復魔力下降狀態"}
                }
            }, {
                SkillEffectTypes.SpeedEffect,
                new Dictionary<SkillEffectModifiers, string> {
                    {SkillEffectModifiers.Increase, "速度提升狀態"}, {SkillEffectModifiers.Decrease, "速度下降狀態"}
                }
            }, {
                SkillEffectTypes.CriticalStrikeChanceEffect,
                new Dictionary<SkillEffectModifiers, string> {
                    {SkillEffectModifiers.Increase, "爆擊率提升狀態"}, {SkillEffectModifiers.Decrease, "爆擊率下降狀態"}
                }
            }, {
                SkillEffectTypes.DamageOverTimeEffect, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "每回合減少HP狀態"}}
            }, {
                SkillEffectTypes.Stun, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "機率性無法行動的狀態"}}
            }, {
                SkillEffectTypes.TauntEffect, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "機率性攻擊我方的狀態"}}
            }, {
                SkillEffectTypes.ImmobilityEffect, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "機率性無法擊中對手的狀態"}}
            }, {
                SkillEffectTypes.BlindEffect, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "無法積蓄技能CT能量表的狀態"}}
            }, {
                SkillEffectTypes.CTFillImpededEffect, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "無法使用技能的狀態"}}
            }, {
                SkillEffectTypes.GrimReaperTagEffect, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "無法行動的狀態"}}
            }, {
                SkillEffectTypes.UsingPreventsEffect, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "無法行動的狀態(受到傷害後解除)"}}
            }, {
                SkillEffectTypes.RecoverHitPointEffect, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "每回合回復HP的狀態"}}
            }, {
                SkillEffectTypes.RecoverPowerReductionEffect, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "CT能量表積蓄速度提升狀態"}}
            }, {
                SkillEffectTypes.DamageReductionEffect, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "所受傷害減少狀態"}, {SkillEffectModifiers.Decrease, "所受傷害提升狀態"}}
            }, {
                SkillEffectTypes.ResistanceEffect, new Dictionary<SkillEffectModifiers, string> {
                    {SkillEffectModifiers.ResistanceIncrease, "狀態異常抗性提升狀態"},
                    {SkillEffectModifiers.ResistanceDecrease, "狀態異常抗性下降狀態"}
                }
            }, {
                SkillEffectTypes.RemainingCTEffect, new Dictionary<SkillEffectModifiers, string> {
                    {SkillEffectModifiers.Increase, "回合開始時CT增加的狀態"},
                    {SkillEffectModifiers.Decrease, "回合開始時CT減少的狀態"}
                }
            }, {
                SkillEffectTypes.TrueDamageEffect, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "下次攻擊技能的給予傷害2倍"}, {SkillEffectModifiers.Decrease, "下次攻擊技能的給予傷害2倍"}}
            }, {
                SkillEffectTypes.GiveTargetConcentratedAttack, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "容易被敵人鎖定的狀態"}, {SkillEffectModifiers.Decrease, "不易被敵人鎖定的狀態"}}
            }, {
                SkillEffectTypes.RecoveryReductionEffect, new Dictionary<SkillEffectModifiers, string> {
                    {SkillEffectModifiers.Increase, "最大HP提升的狀態"}, {SkillEffectModifiers.Decrease, "最大HP下降的狀態"}
                }
            }, {
                SkillEffectTypes.EffectWhenReceivingDamageEffect, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "反彈傷害與敵人技能攻擊的狀態"}, {SkillEffectModifiers.Decrease, "反彈傷害與敵人技能攻擊的狀態"}}
            }, {
                SkillEffectTypes.DodgeCriticalEffect, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "副技能變為昇華技能的狀態"}, {SkillEffectModifiers.Decrease, "副技能變為昇華技能的狀態"}}
            }, {
                SkillEffectTypes.OverKillEffect, new Dictionary<SkillEffectModifiers, string>
                    {{SkillEffectModifiers.Increase, "爆擊傷害倍率增加狀態"}, {SkillEffectModifiers.Decrease, "爆擊傷害倍率下降狀態"}}
            }
        };

    /// <summary>
    /// Icon IDs keyed by attribute rather than effect type, using the plain Increase/Decrease
    /// modifiers and not the Resistance ones. The None entry reuses the same pair as
    /// DamageReductionEffect in the icon table ("95" and "118"). Each of the five other attributes
    /// has its own pair, for example Fire gives "123" for Increase and "128" for Decrease.
    /// </summary>
    public Dictionary<Attribute, Dictionary<SkillEffectModifiers, string>> ResistanceEffectList = new Dictionary<Attribute, Dictionary<SkillEffectModifiers, string>> {
        {Attribute.None, new Dictionary<SkillEffectModifiers, string> {
            {SkillEffectModifiers.Increase, "95"}, {SkillEffectModifiers.Decrease, "118"}}
        }, {Attribute.Fire, new Dictionary<SkillEffectModifiers, string> {
            {SkillEffectModifiers.Increase, "123"}, {SkillEffectModifiers.Decrease, "128"}}
        }, {Attribute.Water, new Dictionary<SkillEffectModifiers, string> {
            {SkillEffectModifiers.Increase, "124"}, {SkillEffectModifiers.Decrease, "129"}}
        }, {Attribute.Tree, new Dictionary<SkillEffectModifiers, string> {
            {SkillEffectModifiers.Increase, "125"}, {SkillEffectModifiers.Decrease, "130"}}
        }, {Attribute.Light, new Dictionary<SkillEffectModifiers, string> {
            {SkillEffectModifiers.Increase, "126"}, {SkillEffectModifiers.Decrease, "131"}}
        }, {Attribute.Darkness, new Dictionary<SkillEffectModifiers, string> {
            {SkillEffectModifiers.Increase, "127"}, {SkillEffectModifiers.Decrease, "132"}}
        }
    };

    /// <summary>
    /// Gift icon IDs per box type. The key 0 is an integer literal, which C# converts to the enum
    /// implicitly, so it stands for whatever BoxType has value 0. The Special and Thunder variants
    /// reuse the IDs of their base box or bag, for example GoldBoxThunder gives "63" like GoldBox.
    /// </summary>
    public Dictionary<BoxType, string> GiftIdList = new Dictionary<BoxType, string>
    {
        {0, "66"},
        {BoxType.GoldBox, "63"},
        {BoxType.SilverBox, "64"},
        {BoxType.CopperBox, "65"},
        {BoxType.GoldBag, "67"},
        {BoxType.SilverBag, "68"},
        {BoxType.CopperBag, "69"},
        {BoxType.GoldBoxSpecial, "63"},
        {BoxType.GoldBagSpecial, "67"},
        {BoxType.GoldBoxThunder, "63"},
        {BoxType.GoldBagThunder, "67"}
    };

    /// <summary>
    /// Icon IDs for the result screen. Unlike GiftIdList, this table has no entry for BoxType value
    /// 0, so that key throws on indexer lookup. The Special and Thunder variants again share the
    /// base IDs.
    /// </summary>
    public Dictionary<BoxType, string> BattleResultGiftIdList = new Dictionary<BoxType, string>
    {
        {BoxType.GoldBox, "16"},
        {BoxType.SilverBox, "17"},
        {BoxType.CopperBox, "18"},
        {BoxType.GoldBag, "13"},
        {BoxType.SilverBag, "14"},
        {BoxType.CopperBag, "15"},
        {BoxType.GoldBoxSpecial, "16"},
        {BoxType.GoldBagSpecial, "13"},
        {BoxType.GoldBoxThunder, "16"},
        {BoxType.GoldBagThunder, "13"}
    };

    /// <summary>
    /// Normal-attack effect name per weapon category. Some categories share an effect: Book and
    /// Wand both give "natk_02", and Unspecified and Special both give "natk_06".
    /// </summary>
    public Dictionary<WeaponCategory, string> attackEffectList = new Dictionary<WeaponCategory, string>
    {
        {WeaponCategory.Unspecified, "natk_06"},
        {WeaponCategory.Bow, "natk_01"},
        {WeaponCategory.Book, "natk_02"},
        {WeaponCategory.Wand, "natk_02"},
        {WeaponCategory.Spear, "natk_03"},
        {WeaponCategory.Dagger, "natk_04"},
        {WeaponCategory.Axe, "natk_05"},
        {WeaponCategory.Special, "natk_06"},
        {WeaponCategory.Sword, "natk_07"}
    };

    /// <summary>
    /// Entry effect names keyed by integer boss IDs 3001 through 3013. An ID outside that set has
    /// no entry, so callers need TryGetValue or ContainsKey before indexing.
    /// </summary>
    public Dictionary<int, string> BossEntryEffects = new Dictionary<int, string>
    {
        {3001, "oz_entry"},
        {3002, "alligator_entry"},
        {3003, "anastasia_entry"},
        {3004, "cinderella_entry"},
        {3005, "drizella_entry"},
        {3006, "hook_entry"},
        {3007, "lion_entry"},
        {3008, "tremaine_entry"},
        {3009, "wolf_entry"},
        {3010, "glinda_entry"},
        {3011, "lumberjack_entry"},
        {3012, "scarecrow_entry"},
        {3013, "elphaba_entry"},
    };

    /// <summary>
    /// A color-name string for each of the four skill categories. A category outside these four has
    /// no entry.
    /// </summary>
    public Dictionary<SkillCategory, string> WaitSkillList = new Dictionary<SkillCategory, string> {
        {SkillCategory.Attack, "red"}, {SkillCategory.AttackMagical, "purple"}, {SkillCategory.Support, "blue"},
        {SkillCategory.SupportMagical, "pink"}
    };

    /// <summary>
    /// Skill name text colors per category. Unity's three-argument Color constructor sets alpha to
    /// 1, so all four colors are fully opaque.
    /// </summary>
    public Dictionary<SkillCategory, Color> SkillNameColor = new Dictionary<SkillCategory, Color> {
        {SkillCategory.Attack, new Color(1.0f, 0.35f, 0.1f)},
        {SkillCategory.AttackMagical, new Color(0.43f, 0f, 74f)},
        {SkillCategory.Support, new Color(0f, 0.25f, 0.9f)},
        {SkillCategory.SupportMagical, new Color(1f, 0.3f, 0.54f)}
    };

    /// <summary>
    /// Chain skill name fragment per attribute. There are only the five elemental attributes;
    /// Attribute.None has no entry.
    /// </summary>
    public Dictionary<Attribute, string> ChainSkillName = new Dictionary<Attribute, string> {
        {Attribute.Darkness, "dark"}, {Attribute.Fire, "fire"}, {Attribute.Light, "light"}, {Attribute.Tree, "wood"},
        {Attribute.Water, "water"},
    };

    /// <summary>
    /// Two image IDs per skill category, as a two-element array. Callers choose one of them by
    /// index 0 or 1.
    /// </summary>
    public Dictionary<SkillCategory, string[]> AutoSkillImageList = new Dictionary<SkillCategory, string[]> {
        {SkillCategory.Attack, new[] {"87", "88"}}, {SkillCategory.AttackMagical, new[] {"89", "90"}},
        {SkillCategory.Support, new[] {"91", "92"}}, {SkillCategory.SupportMagical, new[] {"93", "94"}}
    };

    /// <summary>
    /// Three image ID pairs addressed by list position 0 to 2 rather than by key. An index of 3 or
    /// more throws ArgumentOutOfRangeException.
    /// </summary>
    public List<string[]> AutoChainSkillImageList = new List<string[]> { new[] {"137", "138"}, new[] {"139", "140"}, new[] {"141", "142"} };

    /// <summary>
    /// Integer codes 1 to 6 mapped to the single-character labels for fire, water, tree, light,
    /// darkness and none. There is no key 0.
    /// </summary>
    public Dictionary<int, string> AttributeMap = new Dictionary<int, string> {
        {1, "火"}, {2, "水"}, {3, "樹"}, {4, "光"}, {5, "闇"}, {6, "無"}
    };

    /// <summary>
    /// Effect names for the six stat-change effect types only. Other effect types such as Stun have
    /// no entry here.
    /// </summary>
    public Dictionary<SkillEffectTypes, string> ParticipantsEffectList = new Dictionary<SkillEffectTypes, string> {
        {SkillEffectTypes.AttackPowerEffect, "se_debaff_09"}, {SkillEffectTypes.DefenceEffect, "se_debaff_10"},
        {SkillEffectTypes.MagicalAttackPowerEffect, "se_debaff_11"}, {SkillEffectTypes.HealingPowerEffect, "se_debaff_12"},
        {SkillEffectTypes.SpeedEffect, "se_debaff_13"}, {SkillEffectTypes.CriticalStrikeChanceEffect, "se_debaff_14"}
    };

    /// <summary>
    /// Battle size for the session; it starts as SixMonsterBattle until something assigns another
    /// value.
    /// </summary>
    public BattleSizes BattleSizes = BattleSizes.SixMonsterBattle;
    /// <summary>
    /// Five counts read by index. Index 0 holds 0, and the list grows from there to 35 at index 4.
    /// </summary>
    public int[] OrbCountList = {0, 13, 18, 22, 35};

    /// <summary>
    /// Builds the object on the first read and returns that same object on every later read.
    /// </summary>
    public static BattleManager Instance {
        get {
            if (_instance == null) {
                _instance = new BattleManager();
            }

            return _instance;
        }
    }

    private BattleManager()
    {
    }

    public int BattleId { get; set; }
    public int BattleBackgroundId { get; set; }
    public int? TowerId { get; set; }
    public int? EventId { get; set; }
    public ResultData Result { get; set; }
    public IsFlags IsFlag { get; set; }
    public RaidData RaidRecord { get; set; }
    public UserStampViewModel[] StampList { get; set; }
    public long? MaxDamage { get; set; }
    public bool IsChainEffectCut { get; set; }

    public BattleManager.Configuration Config { get; set; }

    /// <summary>
    /// Resets the battle settings to defaults, then overrides them from the saved preference string
    /// when one exists. The string is split on '/' and read by position: 0 speed, 1 skill mode
    /// name, 2 skill description flag, 3 chain auto flag, 4 colon-separated skill card flags, 5
    /// chain index, 6 chain effect cut, 7 enraged. Any position past the end of the string keeps
    /// its default. For example "2/Auto/True/False/True:False:True/1" gives speed 2, skill mode
    /// Auto, description on, chain Manual, cards [true,false,true,true,true] and chain index 1,
    /// with effect cut and enraged left false.
    /// </summary>
    public void InitializedConfiguration()
    {
        // Defaults used when there is no preference or when the string is too short: manual skill
        // and chain modes, all five cards on, index 0, speed 1.
        bool isSkillDescription = false;
        var skillMode = BattleManager.AutoMode.Manual;
        var chainMode = BattleManager.AutoMode.Manual;
        var skillCards = new[] { true, true, true, true, true };
        int chainActiveIndex = 0;
        int gameSpeed = 1;
        bool isChainEffectCut = false;
        bool hasEnraged = false;
        // Only null is guarded. An empty Battle string splits into a single "" element, and
        // int.Parse then throws FormatException.
        if (Global.UserMng.preference != null && Global.UserMng.preference.Battle != null) {
            string[] configStrings = Global.UserMng.preference.Battle.Split('/');
            // Position 0 is always parsed strictly, so a non-integer value there throws
            // FormatException. This differs from position 5, which uses TryParse.
            gameSpeed = int.Parse(configStrings[0]);
            if (configStrings.Length > 1) {
                // Enum.Parse is case-sensitive here and accepts the member name ("Manual", "Auto")
                // or its numeric string. Any other text throws ArgumentException.
                skillMode = (BattleManager.AutoMode) Enum.Parse(typeof(BattleManager.AutoMode), configStrings[1]);
            }

            if (configStrings.Length > 2) {
                // Boolean flags are stored as text and compared to "True" with ordinal equality,
                // so "true" or any other spelling reads as false.
                isSkillDescription = configStrings[2] == "True";
            }

            if (configStrings.Length > 3 && configStrings[3] == "True") {
                chainMode = BattleManager.AutoMode.Auto;
            }

            // Card flags are applied in order. Extra entries beyond five are ignored, and cards
            // with no entry stay true: "False:False" turns off only the first two cards.
            if (configStrings.Length > 4) {
                var arr = configStrings[4].Split(':');
                for (int i = 0; i < arr.Length; i++) {
                    if (i < skillCards.Length) {
                        skillCards[i] = arr[i] == "True";
                    }
                }
            }

            if (configStrings.Length > 5) {
                // TryParse writes 0 to chainActiveIndex when the text is not an integer, so a bad
                // value falls back to the first chain.
                int.TryParse(configStrings[5], out chainActiveIndex);
            }

            if (configStrings.Length > 6) {
                isChainEffectCut = configStrings[6] == "True";
            }

            if (configStrings.Length > 7) {
                hasEnraged = configStrings[7] == "True";
            }
        }

        // The Configuration is written through Global.BattleMng, not through this object directly,
        // while IsChainEffectCut below is set on this object. A saved speed of 0 becomes 1 here;
        // other values, including negatives, pass through unchanged.
        Global.BattleMng.Config = new Configuration {
            IsSkillDescription = isSkillDescription,
            SkillMode = skillMode,
            ChainMode = chainMode,
            SkillCards = skillCards,
            ChainActiveIndex = chainActiveIndex,
            Speed = gameSpeed == 0 ? 1 : gameSpeed,
            HasEnraged = hasEnraged
        };
        // The chain-effect-cut setting is kept on the manager property rather than inside
        // Configuration.
        IsChainEffectCut = isChainEffectCut;
    }

    /// <summary>
    /// Victory data, missions, helper, loop flag and party category from a finished battle, stored
    /// in Result.
    /// </summary>
    public class ResultData
    {
        public VictoryViewModel VictoryData { get; set; }

        public QuestMissionViewModel[] Missions { get; set; }

        public int? HelperId { get; set; }

        public bool IsCanLoop { get; set; }

        public int PartyCategoryId { get; set; }
    }

    /// <summary>
    /// Plain public fields that InitializedConfiguration fills in. Readers must not assume they are
    /// set before that method has run.
    /// </summary>
    public class Configuration
    {
        public bool IsSkillDescription;
        public BattleManager.AutoMode SkillMode;
        public BattleManager.AutoMode ChainMode;
        /// <summary>
        /// Built with five entries by InitializedConfiguration, one flag per skill card, in card
        /// order.
        /// </summary>
        public bool[] SkillCards;
        public int ChainActiveIndex;
        public int Speed;
        /// <summary>
        /// False unless the eighth preference position reads "True".
        /// </summary>
        public bool HasEnraged = false;
    }

    /// <summary>
    /// Raid identifiers plus references to two UI Toggle components, so this object holds onto live
    /// UI elements.
    /// </summary>
    public class RaidData
    {
        public int? URaidId { get; set; }
        public bool? IsSummoner { get; set; }
        public Toggle FriendToggle { get; set; }
        public Toggle AllToggle { get; set; }
    }

    /// <summary>
    /// Bit flags for battle state. Combine them with | and test them with &amp;. Clear (0) means no
    /// flag is set.
    /// </summary>
    [Flags]
    public enum IsFlags : int
    {
        Clear = 0,
        /// <summary>
        /// The bits start at 1 &lt;&lt; 1, so the value 1 (bit 0) belongs to no named flag, and
        /// Attack at 1 &lt;&lt; 10 is the highest bit used.
        /// </summary>
        Start = 1 << 1,
        Wave = 1 << 2,
        Active = 1 << 3, //自分のターン中
        Skill = 1 << 4, //スキル発動中
        Dead = 1 << 5, //死亡判定処理中
        Resurection = 1 << 6, //蘇生発動中
        Dropped = 1 << 7,
        Turn = 1 << 8,
        Chain = 1 << 9,
        Attack = 1 << 10
    }

    public enum MonsterLockType
    {
        /// <summary>攻撃を許可する。</summary>
        Attack,
        /// <summary>情報を見せる。</summary>
        View
    }

    /// <summary>オートモード</summary>
    public enum AutoMode
    {
        /// <summary>
        /// Manual is value 0, so a default AutoMode is Manual. These names are the text that
        /// Enum.Parse accepts from the preference string.
        /// </summary>
        Manual,
        Auto
    }
}
