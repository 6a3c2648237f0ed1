/*
 * Carries only a SortStatusType value on a GameObject; unlike the filter components, it has no
 * On/Off sprites.
 */
namespace Otogi
{
    using UnityEngine;

    public class SortStatusTypeReference : MonoBehaviour
    {
#pragma warning disable 0649
        public SortStatusType StatusType;

    }
}
