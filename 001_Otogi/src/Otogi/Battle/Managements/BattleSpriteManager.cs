/*
 * Looks up battle sprites from sheets already held in Global.ResourceMng.Keep, first by sheet name
 * and then by the sprite number written as a string. It also builds the table that maps each skill
 * category to a balloon number, and it preloads character bust shots by ID. Initialize must run
 * before SkillCategoryIds is read, because the table is empty until then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvinex.BattleEngine.Models;
using UniRx;
using UnityEngine;

namespace Otogi.Battle.Managements
{
    /// <summary>
    /// バトルのスプライトを番号で引く（シートは Global.ResourceMng.Keep に読み込み済み）
    /// </summary>
    public class BattleSpriteManager : MonoBehaviour
    {
        /// <summary>Basicシートのスプライト番号</summary>
        public static class BasicAtlas
        {
            public const int CHAINBAR_BOTTOM2 = 233;
            public const int CHAINBAR_TOP2 = 234;
            public const int CHAINBAR_MAINGAGE_IN1 = 235;
            public const int CHAINBAR_MAINGAGE_IN2 = 236;
            public const int CHAINBAR_MAINGAGE_IN3 = 237;
            public const int CHAINBAR_INGAGE1 = 238;
            public const int CHAINBAR_INGAGE2 = 239;
            public const int CHAINBAR_INGAGE3 = 240;
            public const int KAKUSIN = 241;
        }

        /// <summary>スキル種別ごとの吹き出し番号（0:リーダー 1:精霊 2:食事 の後に続く）</summary>
        public Dictionary<SkillCategory, int> SkillCategoryIds { get; } = new Dictionary<SkillCategory, int>();

        /// <summary>事前読み込みしたバストショット（モンスターの基本モデルID毎）</summary>
        private readonly Dictionary<int, Sprite> bustshots = new Dictionary<int, Sprite>();

        public void Initialize()
        {
            SkillCategoryIds.Clear();
            foreach (SkillCategory category in Enum.GetValues(typeof(SkillCategory)))
            {
                // Each category's underlying value is offset by 2, so a category whose value is 1
                // maps to 3. Clearing first means a repeat call rebuilds the table rather than
                // adding to it.
                SkillCategoryIds[category] = 2 + (int)category;
            }
        }

        public Sprite GetSprite(string fileName, int index)
        {
            // The number is turned into its decimal string, so 241 is looked up as "241" in the
            // named sheet.
            return Global.ResourceMng.Keep[fileName][index.ToString()];
        }

        /// <summary>
        /// Does the same lookup with the arguments in the other order.
        /// </summary>
        public Sprite GetSprite(int index, string fileName)
        {
            return GetSprite(fileName, index);
        }

        /// <summary>吹き出しのスプライト</summary>
        public Sprite GetBaloon(int index)
        {
            // Balloons are taken from the Etc sheet, so index is a number within that sheet.
            return GetSprite(BattleSpriteFileNames.Etc, index);
        }

        /// <summary>
        /// バストショットを読み込んでおく、全部読み込んだら流れる
        /// </summary>
        public IObservable<Unit> LoadBustshot(int[] ids)
        {
            // Distinct makes each ID load once even if ids repeats it. Each loaded sprite is
            // stored under its ID, and the stream signals only after all loads have finished.
            return Observable.WhenAll(ids.Distinct()
                    .Select(id => Global.ResourceMng.LoadCaracterBustshotSprite(id.ToString()).Do(sprite => bustshots[id] = sprite)))
                .AsUnitObservable();
        }
    }
}
