///Prefab化された物のサイズを固定して配置するために、ルートのローカルスケーリングを変更するスクリプト。


using UnityEngine;

/// <summary>
/// Scales the root by 1/referencePixelsPerUnit on x and y once in Awake; at 100 this is 0.01, and z
/// stays 1.
/// </summary>
public class Unity2DRootScaler : MonoBehaviour {
    [SerializeField]
    private float referencePixelsPerUnit = 100f;

    void Awake () 
    {
        var scale = 1f / this.referencePixelsPerUnit;
        transform.localScale = new Vector3(scale, scale, 1);
    }
}
