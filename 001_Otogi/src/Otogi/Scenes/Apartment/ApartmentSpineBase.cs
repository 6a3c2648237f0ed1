using UnityEngine;

namespace Otogi.Scenes.Apartment {
    // アパートに置く Spine キャラクターの基底 (ApartmentHuman が継承する)。
    // 001/002 のどこからもこの基底のメンバーは呼ばれないので、メンバーは持たない。
    public abstract class ApartmentSpineBase : MonoBehaviour {
    }
}
