/*
 * Attaches a FilterAttributeType value and On/Off sprites to a GameObject, all set in the
 * inspector.
 */
namespace Otogi
{
    using UnityEngine;

    public class FilterAttributeTypeReference : MonoBehaviour
    {
#pragma warning disable 0649
        public FilterAttributeType AttributeType;
        public Sprite On;
        public Sprite Off;
#pragma warning restore 0649
    }
}
