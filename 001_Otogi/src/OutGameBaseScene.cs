using UnityEngine;

/// <summary>
/// The OutGameBase scene that SceneChanger loads under the out-game scenes: it holds their header.
/// </summary>
public class OutGameBaseScene : MonoBehaviour
{
    [SerializeField] private Otogi.OutGameHeader outGameHeader;
}
