/*
 * Stores a FilterRankType and its On/Off sprites as serialized fields set in the inspector.
 */
namespace Otogi
{
    using UnityEngine;

    public class FilterRankTypeReference : MonoBehaviour
    {
#pragma warning disable 0649
        public FilterRankType RankType;
        public Sprite On;
        public Sprite Off;
#pragma warning restore 0649
    }
}
