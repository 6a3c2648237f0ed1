/*
 * Marks a GameObject with a FilterSkillType plus On/Off sprites, all serialized public fields.
 */
namespace Otogi
{
    using UnityEngine;

    public class FilterSkillTypeReference : MonoBehaviour
    {
#pragma warning disable 0649
        public FilterSkillType SkillType;
        public Sprite On;
        public Sprite Off;
#pragma warning restore 0649
    }
}
