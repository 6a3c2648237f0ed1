/*
 * Holds a BundleSaleSkillSlotRanks value with On/Off sprites; Unity serializes these public fields
 * from the inspector.
 */
namespace Otogi
{
    using Otogi.ApiClients;
    using UnityEngine;

    public class FilterBundleSaleSkillRankReference : MonoBehaviour
    {
#pragma warning disable 0649
        public BundleSaleSkillSlotRanks RankType;
        public Sprite On;
        public Sprite Off;
#pragma warning restore 0649
    }
}
