/*
 * Tags a GameObject with a BundleSaleRarities value and On/Off sprites, filled in through the
 * inspector.
 */
namespace Otogi
{
    using Otogi.ApiClients;
    using UnityEngine;

    public class FilterBundleSaleRarityReference : MonoBehaviour
    {
#pragma warning disable 0649
        public BundleSaleRarities RarityType;
        public Sprite On;
        public Sprite Off;
#pragma warning restore 0649
    }
}
