/*
 * Sets the camera's orthographic size once in Awake from the reference resolution, pixels per unit
 * and the current viewport height in camera.rect.
 */
using UnityEngine;

public class OrthographicSizeScaler : MonoBehaviour {
    [SerializeField]
    private float referencePixelsPerUnit = 100f;
    
    [SerializeField]
    private Vector2 resolution = new Vector2(1136f, 640f);

    const float Threshold = 1f;

    void Awake()
    {
        var camera = GetComponent<Camera>();

        // 実機のサイズ
        var aspect = (float)Screen.width / Screen.height;

        // 画像のサイズ、この比がasspectと違うときは上下にバーができてしまう
        var resolutionAspect = this.resolution.x / this.resolution.y;

        if (resolutionAspect < aspect) // 実機のほうが横長のとき
        {
            // Example: a 640 reference height at 100 pixels per unit and full rect height gives
            // 640*0.5/100 = 3.2.
            camera.orthographicSize = this.resolution.y * 0.5f / this.referencePixelsPerUnit * camera.rect.height;
        }
        else//実機のほうが縦長のとき
        {
            // 実機と画像の大きさの比
            var scale = Screen.height / this.resolution.y;

            // 本来、orthographicSizeは上に片側だけの数値しかもっていないので、ここに0.5をかけている
            camera.orthographicSize = this.resolution.y * 0.5f / this.referencePixelsPerUnit * camera.rect.height * scale * (this.resolution.x / Screen.width);
        }
    }
}
