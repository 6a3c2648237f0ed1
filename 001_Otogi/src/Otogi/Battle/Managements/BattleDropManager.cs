/*
 * Keeps running totals of treasure boxes and money picked up in battle. Initialize seeds the
 * counts from loot already dropped, for example on reconnect. Drop starts a fly-in animation for
 * each box whose type has a sprite id in BattleResultGiftIdList. The totals rise only when the
 * combined flights deliver their result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvinex.BattleEngine.Models;
using UniRx;

namespace Otogi.Battle.Managements
{
    /// <summary>
    /// バトル中に拾った宝箱とお金
    /// </summary>
    public class BattleDropManager
    {
        private const float FlySeconds = 0.6f;

        private readonly BattleClientApi api;
        private int boxCount;
        private int money;

        public BattleDropManager(BattleClientApi battleClientApi)
        {
            api = battleClientApi;
        }

        /// <summary>それまでに拾った分（再接続の時など）から数え始める</summary>
        public void Initialize(BoxType[] droppedLoot, int droppedMoney)
        {
            // A null loot list counts as zero boxes.
            boxCount = droppedLoot == null ? 0 : droppedLoot.Length;
            money = droppedMoney;
            api.BattleObjectManager.GetDropGroup().BattleDropObject.SetCount(boxCount, money);
        }

        /// <summary>
        /// 倒したモンスターから宝箱を飛ばし、着いたら数とお金を増やす
        /// </summary>
        public IObservable<Unit> Drop(MonsterState monster, Loot[] loot, int droppedMoney)
        {
            var dropObject = api.BattleObjectManager.GetDropGroup().BattleDropObject;
            var positionData = api.BattleMonsterManager.GetMonsterPositionData(monster);
            var flights = new List<IObservable<Unit>>();
            if (positionData != null)
            {
                foreach (var item in loot)
                {
                    string spriteName;
                    if (Global.BattleMng.BattleResultGiftIdList.TryGetValue(item.BoxType, out spriteName))
                    {
                        var sprite = api.BattleSpriteManager.GetSprite(BattleSpriteFileNames.Basic, int.Parse(spriteName));
                        // A box type without a sprite id gets no flight, but it still counts
                        // toward the total below.
                        flights.Add(dropObject.Fly(sprite, positionData.Position.position, FlySeconds));
                    }
                }
            }
            // The counts change inside Do, so they are updated only when a subscriber receives the
            // combined result. Without a subscription nothing is counted. Every loot entry adds to
            // boxCount, including loot from a monster with no known position.
            return flights.WhenAll().Do(_ =>
            {
                boxCount += loot.Length;
                money += droppedMoney;
                dropObject.SetCount(boxCount, money);
            });
        }
    }
}
