/*
 * Polls every frame until a GameObject exists at cameraPath, then binds its Camera to this
 * object's Canvas once and applies the configured sorting layer and order.
 */
using UnityEngine;

using UniRx;
using UniRx.Triggers;

/// <summary>
/// Canvas.worldCamera属性に指定したパスのカメラを設定しない場合、render modeは
/// ScreenSpace-Overlayのような表示が行われる。なので、worldCamera属性にカメラを設定する
/// </summary>
public class AttachCanvasCamera : MonoBehaviour
{
    [SerializeField]
    private string cameraPath;
    
    [SerializeField]
    private string sortingLayerName;

    [SerializeField]
    private int sortingOrder;
    
    void Awake() 
    {
        // Take(1) ends the polling on the first frame the camera is found, and AddTo(this) ends it
        // with this component; until then Find runs each frame.
        this.UpdateAsObservable()
            .Where(_ => null != GameObject.Find(cameraPath))
            .Take(1)
            .Subscribe(_ => {
                var canvasCameraObject = GameObject.Find(cameraPath);
                var canvas = GetComponent<Canvas>();
                canvas.worldCamera = canvasCameraObject.GetComponent<Camera>();
                canvas.sortingLayerName = this.sortingLayerName;
                canvas.sortingOrder = this.sortingOrder;
            }).AddTo(this);
    }
}
