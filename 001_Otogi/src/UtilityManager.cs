/*
 * Publishes itself as the static Instance that exposes the three audio sources, survives scene
 * changes, and loads GameScene straight from Awake.
 */
using UnityEngine;

public class UtilityManager : MonoBehaviour
{

    public static UtilityManager Instance { get; private set; }


    [SerializeField]
    private AudioSource bgmSource;

    [SerializeField]
    private AudioSource voiceSource;

    [SerializeField]
    private AudioSource seSource;

    public AudioSource BGMSource { get => this.bgmSource; }

    public AudioSource VoiceSource { get => this.voiceSource; }

    public AudioSource SESource { get => this.seSource; }

    private void Awake()
    {
        Instance = this;
        // Keeps this object, with its audio sources, alive through the GameScene load on the next
        // line.
        DontDestroyOnLoad(this);
        UnityEngine.SceneManagement.SceneManager.LoadScene("GameScene");
    }
}
