///縦、横方向サイズの上限に応じてカメラの範囲を調整するためのスクリプトです

using UnityEngine;

/// <summary>
/// Sets the camera viewport rect once in Awake, so the visible area is never wider than the wide
/// limit ratio or narrower than the tall limit ratio; with both defaults equal, any aspect other
/// than exactly 1136:640 gets bands.
/// </summary>
public class CameraTrim : MonoBehaviour {

    [SerializeField]
    Vector2 limitAspectRatioWide = new Vector2(1136f, 640f);
    [SerializeField]
    Vector2 limitAspectRatioTall = new Vector2(1136f, 640f);

    void Awake()
    {
        Trim();
    }

    // トリミング実行
    void Trim()
    {
        var camera = GetComponent<Camera>();

        var aspect = (float)Screen.width / Screen.height;

        // 上限サイズより横に広いとき
        if (aspect > limitAspectRatioWide.x / limitAspectRatioWide.y)
        {
            // 現在の画面サイズで上限サイズになる横幅の取得
            var widthNow = limitAspectRatioWide.x / Screen.width * (Screen.height / limitAspectRatioWide.y);

            // 左右にバンドを表示
            camera.rect = new Rect((1f - widthNow) * 0.5f, 0f, widthNow, 1);
        }
        // 上限サイズより縦に長いとき
        else if (limitAspectRatioTall.x / limitAspectRatioTall.y > aspect)
        {
            // 現在の画面サイズで上限サイズになる縦幅の取得
            var heightNow = limitAspectRatioTall.y / Screen.height * (Screen.width / limitAspectRatioTall.x);

            // 上下にバンドを表示
            camera.rect = new Rect(0f, (1f - heightNow) * 0.5f, 1, heightNow);
        }
        // 上限比率内
        else
        {
            // トリミングなし
            camera.rect = new Rect(0f, 0f, 1, 1);
        }
    }
}
