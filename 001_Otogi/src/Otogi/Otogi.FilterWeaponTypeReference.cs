/*
 * Associates a FilterWeaponType with On and Off sprites on a GameObject, set in the inspector.
 */
namespace Otogi
{
    using UnityEngine;

    public class FilterWeaponTypeReference : MonoBehaviour
    {
#pragma warning disable 0649
        public FilterWeaponType WeaponType;
        public Sprite On;
        public Sprite Off;
#pragma warning restore 0649
    }
}
