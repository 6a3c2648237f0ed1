/*
 * Holds a FilterSwitchType in the lowercase switchType field, with On/Off sprites set in the
 * inspector.
 */
namespace Otogi
{
    using UnityEngine;

    public class FilterSwitchTypeReference : MonoBehaviour
    {
#pragma warning disable 0649
        public FilterSwitchType switchType;
        public Sprite On;
        public Sprite Off;
#pragma warning restore 0649
    }
}
