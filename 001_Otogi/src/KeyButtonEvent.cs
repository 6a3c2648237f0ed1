/*
 * Shows the on sprite while the key is pressed and the off sprite after release, through two
 * public handlers meant for pointer down and up events.
 */
using UnityEngine;
using UnityEngine.UI;

public class KeyButtonEvent : MonoBehaviour
{
    [SerializeField]
    Image keyButtonImage;
    [SerializeField]
    Sprite keyButtonOnImage;
    [SerializeField]
    Sprite keyButtonOffImage;

    public void PointerDown()
    {
        keyButtonImage.sprite = keyButtonOnImage;
    }

    public void PointerUp()
    {
        keyButtonImage.sprite = keyButtonOffImage;
    }

}
