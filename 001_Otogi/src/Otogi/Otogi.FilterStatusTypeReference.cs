/*
 * Attaches a FilterStatusType and its On and Off sprites to a GameObject through the inspector.
 */
namespace Otogi
{
    using UnityEngine;

    public class FilterStatusTypeReference : MonoBehaviour
    {
#pragma warning disable 0649
        public FilterStatusType StatusType;
        public Sprite On;
        public Sprite Off;
#pragma warning restore 0649
    }
}
