/*
 * Battlefield position that compares by value. Two positions are equal when slot value, look
 * direction and side all match, which lets them serve as dictionary keys.
 */
using System;

namespace Lanvinex.BattleEngine.Models
{
    public class MonsterPosition: IEquatable< MonsterPosition> {
        public int Value { get; set; }
        public LookDirection LookDirection { get; set; }
        public BattlefieldSide Side { get; set; }

        /// <summary>
        /// Any argument that is null or not a MonsterPosition falls back to object reference
        /// equality.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj != null && obj is MonsterPosition){
                return Equals((MonsterPosition) obj);
            }
            
            return base.Equals(obj);
        }

        /// <summary>
        /// Hashes a string built from the three fields, so equal positions give equal hashes. A
        /// Value of 3 becomes the text "3", followed by the two enum names.
        /// </summary>
        public override int GetHashCode() {
            return string.Format("{0}{1}{2}", Value.GetHashCode(), LookDirection, Side).GetHashCode();
        }

        public bool Equals(MonsterPosition other) {
            return other != null && Value == other.Value &&
            LookDirection == other.LookDirection && Side == other.Side;
        }
    }
}
