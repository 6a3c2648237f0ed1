/*
 * Holds references to a popup's title, descriptions, content and button groups, and on Awake hides
 * both descriptions, all three button groups and the popup itself, so it starts fully hidden.
 */
using UnityEngine;

public class PopupData : MonoBehaviour {
    public GameObject title;
    public GameObject singleDesc;
    public GameObject doubleDesc;
    public GameObject content;
    public ButtonData singleBtn;
    public ButtonData doubleBtn;
    public ButtonData tripleBtn;

    void Awake () {
        singleBtn.obj.SetActive(false);
        singleDesc.SetActive(false);
        doubleBtn.obj.SetActive(false);
        doubleDesc.SetActive(false);
        tripleBtn.obj.SetActive(false);
        gameObject.SetActive(false);
    }

    [System.Serializable]
    public class ButtonData{
        public GameObject obj;
        public GameObject[] button;
    }
}
