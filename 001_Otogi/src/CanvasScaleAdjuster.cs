///Canvasのようなサイズに依存するコンテンツの比率ベースを設定する

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets the CanvasScaler's matchWidthOrHeight once in Awake: 1 (match height) when the screen is
/// wider than the reference resolution, otherwise 0 (match width), which includes an exact ratio
/// match.
/// </summary>
public class CanvasScaleAdjuster : MonoBehaviour
{

    [SerializeField]
    private Vector2 resolution = new Vector2(1136f, 640f);

    /// Awakeで上下左右タイリングの係数を設定する
    void Awake()
    {
        CanvasScaler canvasScaler = GetComponent<CanvasScaler>();

        // 実機のサイズ
        var aspect = (float)Screen.width / Screen.height;

        // 画像のサイズ
        var resolutionAspect = resolution.x / resolution.y;

        // resolutionのサイズよりも実機のサイズが横に広い場合
        canvasScaler.matchWidthOrHeight = resolutionAspect < aspect ? 1 : 0;

    }
}
