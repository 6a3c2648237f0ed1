/*
 * On each left-button press, moves the main tap particle system to the pointer and emits one
 * particle from it and one from the sub effect.
 */
using Otogi;
using UnityEngine;

public class TapEffect : MonoBehaviour
{
    [SerializeField]
    private ParticleSystem tapEffect;

    [SerializeField]
    private ParticleSystem tapSubEffect;

    [SerializeField]
    private Camera _camera;

    private void Update()
    {
        //----    タップ    ----
        if (Input.GetMouseButtonDown(0))
        {
            // The forward offset gives the depth that ScreenToWorldPoint needs, which is 10 units
            // when the camera faces along z.
            Vector3 pos = _camera.ScreenToWorldPoint(Input.mousePosition + _camera.transform.forward * 10f);
            tapEffect.transform.position = pos;
            tapEffect.Emit(1);
            tapSubEffect.Emit(1);
        }
    }
}
