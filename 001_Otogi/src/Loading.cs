/*
 * Spins this object 10 degrees about its local z axis every frame.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{
    private void Update()
    {
        // The step is per frame, so spin speed follows the frame rate.
        transform.Rotate(new Vector3(0f, 0f, -10f));
    }
}
