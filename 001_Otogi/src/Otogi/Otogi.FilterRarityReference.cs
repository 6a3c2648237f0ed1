/*
 * Binds a FilterRarityType to a GameObject together with On and Off sprites from the inspector.
 */
namespace Otogi
{
    using UnityEngine;

    public class FilterRarityReference : MonoBehaviour
    {
#pragma warning disable 0649
        public FilterRarityType RarityType;
        public Sprite On;
        public Sprite Off;
#pragma warning restore 0649
    }
}
