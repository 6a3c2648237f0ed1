using UnityEngine;

/// <summary>
/// The ApplicationBase scene that SceneChanger loads beside the entry scene and keeps: it holds the fade panel of
/// FadeTransition.
/// </summary>
public class ApplicationBaseScene : MonoBehaviour
{
    [SerializeField] private SceneFadePanel sceneFadePanel;
}
