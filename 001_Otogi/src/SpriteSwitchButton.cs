/*
 * A toggle button that swaps its image between an on sprite and an off sprite. Awake applies the
 * initial false state and subscribes a click handler that flips it.
 */
using Otogi;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

/// <summary>
/// ミニゲーム実装時限定で使う予定です
/// </summary>
public class SpriteSwitchButton : MonoBehaviour
{
    [SerializeField]
    private Button button;

    [SerializeField]
    private Image buttonImage;

    [SerializeField]
    private Sprite onSprite;

    [SerializeField]
    private Sprite offSprite;

    public bool ActiveSelf { get; private set; }

    private void Awake()
    {
        SetActive(ActiveSelf);

        button.OnClickAsObservableWithEffect().Subscribe(_ =>
        {
            SetActive(!ActiveSelf);
        });
    }

    public System.IObservable<Unit> OnClickAsObservable()
    {
        return button.OnClickAsObservableWithEffect();
    }

    public void RemoveAllListeners()
    {
        button.onClick.RemoveAllListeners();
    }

    /// <summary>
    /// SetActive changes only the state and the sprite and raises no click, so code can set the
    /// state directly.
    /// </summary>
    public void SetActive(bool active)
    {
        ActiveSelf = active;
        buttonImage.sprite = ActiveSelf ? onSprite : offSprite;
    }
}
