/*
 * Pairs a FilterEvolutionType on a GameObject with On and Off sprites assigned in the inspector.
 */
namespace Otogi
{
    using UnityEngine;

    public class FilterEvolutionTypeReference : MonoBehaviour
    {
#pragma warning disable 0649
        public FilterEvolutionType EvolutionType;
        public Sprite On;
        public Sprite Off;
#pragma warning restore 0649
    }
}
