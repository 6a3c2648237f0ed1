/*
 * Carries a FilterResistType and two sprites, On and Off, as inspector-assigned public fields.
 */
namespace Otogi
{
    using UnityEngine;

    public class FilterResistTypeReference : MonoBehaviour
    {
#pragma warning disable 0649
        public FilterResistType ResistType;
        public Sprite On;
        public Sprite Off;
#pragma warning restore 0649
    }
}
