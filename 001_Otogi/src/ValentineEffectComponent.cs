/*
 * Exposes one scene object reference, backHeartLoop, set from the inspector.
 */
using UnityEngine;

public class ValentineEffectComponent : MonoBehaviour {

    public GameObject backHeartLoop;

}
