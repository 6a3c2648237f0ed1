/*
 * Shows modal popups on a canvas that survives scene loads. LoadPopManager loads the
 * "PopupManager" scene additively, and its Awake registers the singleton. PopOpen looks up a
 * record by key and index, picks one of the sized popup templates, moves any prepared contentArray
 * objects into it, fills title, buttons and text through SetPopup, and tweens it open. Each button
 * runs SetClose, which hides the template, clears content and then calls the btnAction entry
 * captured when the popup opened. SpecialOpen and SpecialClose do the same for arbitrary content
 * placed under specialPop.
 */
using System.Linq;
using System;
using DG.Tweening;
using Otogi;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PopManager : MonoBehaviour
{
    private static PopManager _instance; // インスタンス宣言
    public PopupData smallPop;
    public PopupData mediumPop;
    public PopupData largePop;
    public GameObject specialPop;
    public PopupData scrollPop;
    public GameObject filter;
    public Camera mainCamera;
    public Toggle Toggle;
    public static PopManager Instance {
        get {return _instance;}
    }
    /// <summary>
    /// Popup definitions, looked up as records[key][index]; PopOpen reads the entry's PopupType and
    /// SetPopup reads its text, button type and button image ids.
    /// </summary>
    public PopupRecord Record { get; set; }
    /// <summary>
    /// Callers fill this before opening a popup; slot i is the callback for button i of the chosen
    /// button group.
    /// </summary>
    public System.Action[] btnAction { get; set; }

    static Operation LoadingOperation { get; set; }
    public static void LoadPopManager() {
        if (_instance == null)
        { 
            SceneManager.LoadScene("PopupManager", LoadSceneMode.Additive);
        }
    }
    /// <summary>
    /// SceneManager.LoadScene finishes loading in the next frame, so storing op after the call
    /// still happens before the new scene's Awake calls Done on it.
    /// </summary>
    public static void LoadPopManager(Operation op) {
        if (_instance == null)
        { 
            SceneManager.LoadScene("PopupManager", LoadSceneMode.Additive);
        }
        LoadingOperation = op;
    }


    public GameObject[] contentArray { get; set; }

    void Awake ()
    {
        DontDestroyOnLoad (this); // シーン切り替えを跨いでも保持される処理
        _instance = transform.GetComponent<PopManager>();
        Record = transform.GetComponent<PopupRecord>();
        // Three slots, one per button of the largest (triple) group; contentArray gets ten slots
        // for content objects.
        btnAction = new System.Action[3];
        contentArray = new GameObject[10];

        LoadingOperation.Done(); // 「PopManagerロード完了」通知
    }
    /// <summary>
    /// Reads window and scrollbar sprites from the resource cache, so it runs in Start, after
    /// Awake, and expects the "Window" and "Etc" groups to be loaded.
    /// </summary>
    void SetSprite(){
        smallPop.GetComponent<Image>().sprite = Global.ResourceMng.Keep["Window"]["2"];
        mediumPop.GetComponent<Image>().sprite = Global.ResourceMng.Keep["Window"]["3"];
        largePop.GetComponent<Image>().sprite = Global.ResourceMng.Keep["Window"]["1"];
        scrollPop.GetComponent<Image>().sprite = Global.ResourceMng.Keep["Window"]["3"];
        Scrollbar scrollbar = scrollPop.GetComponentInChildren<Scrollbar>();
        scrollbar.GetComponent<Image>().sprite = Global.ResourceMng.Keep["Etc"]["2"];
        scrollbar.handleRect.GetComponent<Image>().sprite = Global.ResourceMng.Keep["Etc"]["1"];
    }

    // Use this for initialization
    void Start ()
    {
        SetSprite();
    }
    /// <summary>
    /// Moves the first count entries of contentArray under the popup's content container, skipping
    /// empty slots, and resets local position and scale so each sits at the container origin at
    /// unit scale whatever its previous parent was.
    /// </summary>
    void AddContent(int count, Transform content){
        for(int i = 0; i < count; i++){
            if(contentArray[i]!=null){
                contentArray[i].transform.SetParent( content );
                contentArray[i].transform.localPosition = new Vector3(0,0,0);
                contentArray[i].transform.localScale = new Vector3(1,1,1);
            }
        }
    }
    /// <summary>
    /// Fills a template from a record: title, the button group for the record's button type, one
    /// description and, for scroll popups, the scroll and under-scroll text.
    /// </summary>
    void SetPopup(PopupRecord.Data recordData, PopupData popData){

        popData.title.GetComponent<Text>().text = recordData.Title;
        PopupData.ButtonData buttonData;
        switch(recordData.ButtonType){
            case PopupRecord.ButtonTypes.Single:
                buttonData = popData.singleBtn;
                break;
            case PopupRecord.ButtonTypes.Double:
                buttonData = popData.doubleBtn;
                break;
            case PopupRecord.ButtonTypes.Triple:
                buttonData = popData.tripleBtn;
                break;
            default:
                buttonData = null;
                break;
        }
        buttonData.obj.SetActive(true);
        // ToArray forces the lazy Select to run, so every button gets its sprite and handler now.
        // The index picks both the sprite id and the btnAction slot.
        buttonData.button.Select((btn, index) => {
            // The action is read into a local when the popup opens, so assigning btnAction
            // afterwards does not change what this button calls.
            var action = btnAction[index];
            btn.GetComponent<Image>().sprite = Global.ResourceMng.Keep["Button200"][recordData.ButtonImageIds[index]];
            // Templates are reused between openings, so old listeners are removed before the new
            // close action is attached.
            btn.GetComponent<Button>().onClick.RemoveAllListeners();
            Global.ButtonMng.SetAction(btn, 0.2f, () =>SetClose(popData,action), "click_02");
            return btn;
        }).ToArray();

        // The single description wins; the double one is shown only when the single one is null or
        // empty, and neither is shown when both are.
        if(!string.IsNullOrEmpty(recordData.SingleDescription)){
            popData.singleDesc.GetComponent<Text>().text = recordData.SingleDescription;
            popData.singleDesc.SetActive(true);
        } else if(!string.IsNullOrEmpty(recordData.DoubleDescription)){
            popData.doubleDesc.GetComponent<Text>().text = recordData.DoubleDescription;
            popData.doubleDesc.SetActive(true);
        }

        if (recordData.PopupType == PopupRecord.PopupTypes.Scroll)
        {
            if (recordData.ScrollText != null) {
                var text = popData.content.GetComponentInChildren<Text>();
                if (text != null) {
                    text.text = recordData.ScrollText; 
                }
                // The scroll position is reset one frame later, after the layout has resized the
                // content to fit the new text.
                Observable.NextFrame(FrameCountType.Update)
                    .Subscribe(_ => {
                        popData.content.GetComponentInParent<ScrollRect>().verticalNormalizedPosition = 1f; // Hack: contentサイズが変わった時にビューポートの最上部に強制的に移動
                    });
            }
            // If the template has no "UnderScrollViewDesc" child, the lookup throws; the error is
            // logged and the popup still opens.
            try {
              popData.transform.Find("UnderScrollViewDesc").GetComponent<Text>().text = recordData.UnderScrollText ?? string.Empty;
            }
            catch(Exception e) {
              Debug.LogError("<color=red>ScrollPop Error. UnderScrollViewDesc set failed.</color> " + e.Message + " stacktrace = " + e.StackTrace);
            }
        }
    }
    /// <summary>
    /// Hides every description and button group, not just the one shown, so the next SetPopup
    /// starts from a blank template.
    /// </summary>
    void SetClose(PopupData popData, Action callBack){
        popData.singleDesc.SetActive(false);
        popData.singleBtn.obj.SetActive(false);
        popData.doubleDesc.SetActive(false);
        popData.doubleBtn.obj.SetActive(false);
        popData.tripleBtn.obj.SetActive(false);

        if(popData.content!=null){
            // ToArray forces the Select so Destroy runs on each non-null content object; the loop
            // below then empties the slots for the next popup.
            contentArray.Where(obj => obj != null).Select(obj => { Destroy(obj); return obj; }).ToArray();
            for(int i = 0;i < contentArray.Length; i++){
                contentArray[i] = null;
            }
        }
        // Render mode, visibility, the filter and the callback are handled only when the close
        // tween finishes, so the popup stays on the overlay canvas while it animates out.
        Global.TwnMng.PopClose(popData.transform,() =>{
            transform.Find("Canvas").GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
            popData.gameObject.SetActive(false);
            filter.SetActive(false);
            callBack();
        });
    }
    public void PopOpen(string key,int index = 0){
        // Overlay mode draws the popup over the scene's camera output; SetClose and SpecialClose
        // switch it back to ScreenSpaceCamera.
        transform.Find("Canvas").GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;


        PopupData popup;
        switch (Record.records[key][index].PopupType){
            case PopupRecord.PopupTypes.Large:
                popup = largePop.GetComponent<PopupData>();
                // Count() on an array is its length, empty slots included, so AddContent checks
                // every slot and skips the null ones.
                AddContent(contentArray.Count(), popup.content.transform);
                var grid = popup.content.GetComponent<GridLayoutGroup>(); 
                if( grid != null ){
                    // Five or fewer items give five columns; above that the count is split over
                    // two rows rounding up, e.g. 7 gives 7/2 + 7%2 = 3 + 1 = 4. The default
                    // ten-slot array gives 10/2 + 0 = 5.
                    var conArraySize = contentArray.Count();
                    if(conArraySize <= 5)
                        grid.constraintCount = 5;
                    else
                        grid.constraintCount = conArraySize/2 + conArraySize % 2 ; // 10個以下対応 
                }
                break;
            case PopupRecord.PopupTypes.Medium:
                popup = mediumPop.GetComponent<PopupData>();
                AddContent(contentArray.Count(), popup.content.transform);
                break;
            // Small and scroll popups take no content from contentArray.
            case PopupRecord.PopupTypes.Small:
                popup = smallPop.GetComponent<PopupData>();
                break;
            case PopupRecord.PopupTypes.Scroll:
                popup = scrollPop.GetComponent<PopupData>();
                break;
            default:
                popup = null;
                break;
        }
        filter.SetActive(true);
        popup.gameObject.SetActive(true);
        // Last sibling renders above the other popup templates under the same parent.
        popup.gameObject.transform.SetAsLastSibling();
        SetPopup(Record.records[key][index], popup);
        Global.TwnMng.PopOpen(popup.transform);
    }
    /// <summary>
    /// Builds two check toggles for raid help requests and shows them in the medium popup using the
    /// "Relief" record. With initMode the previous mode is cleared, and an unset mode becomes Solo.
    /// </summary>
    public void ReliefPopOpen(bool initMode = true){
        var contentObjects = new GameObject[]{ new GameObject("Friends"), new GameObject("NotFriends") };
        if(initMode) Global.QuestMng.Mode = null; // 前回のモードを破棄
        if(!Global.QuestMng.Mode.HasValue)
        {
            Global.QuestMng.Mode = RaidParticipationModes.Solo;
        }
        foreach(var obj in contentObjects){
            // チェックボタン 生成
            var toggle = Instantiate(Global.PopMng.Toggle);
            // チェックのスプライトを付与 
            toggle.transform.Find("Background").GetComponent<Image>().sprite = global::Global.ResourceMng.Keep["Etc"]["32"];
            toggle.transform.Find("Background/Checkmark").GetComponent<Image>().sprite = global::Global.ResourceMng.Keep["Etc"]["31"];
            // 画像外クリック用の領域を広げる
            toggle.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 20);
            // チェックを子オブジェクトにまとめる 
            obj.AddComponent<RectTransform>();
            toggle.transform.SetParent( obj.transform );
            toggle.transform.localScale = new Vector3(1,1,1);
            if(obj.name == "Friends"){
                toggle.transform.Find("Label").GetComponent<Text>().text = "請求好友救援";
                toggle.transform.localPosition = new Vector3(-60, 0, 0); // pos設定
                // If the mode is exactly Friends or Everyone, this toggle is shown on and cannot
                // be changed; otherwise ticking it sets or clears the Friends flag in the mode.
                if(Global.QuestMng.Mode == RaidParticipationModes.Friends || Global.QuestMng.Mode == RaidParticipationModes.Everyone){
                    toggle.enabled = false;
                    toggle.isOn = true;
                }
                else{
                    toggle.onValueChanged.AddListener(
                        (bool isFriend) => {
                            // The flag is added with | and removed with & ~, so the other flag in
                            // the mode is kept.
                            Global.QuestMng.Mode = isFriend ? Global.QuestMng.Mode |  RaidParticipationModes.Friends: Global.QuestMng.Mode & ~RaidParticipationModes.Friends;
                            Debug.Log(Global.QuestMng.Mode.ToString());
                        }
                    );
                }
            }
            else{
                toggle.transform.Find("Label").GetComponent<Text>().text = "請求好友以外的救援";
                toggle.transform.localPosition = new Vector3(60, 0, 0); // pos設定
                // The second toggle does the same for the NotFriends flag, locking when the mode
                // is exactly NotFriends or Everyone.
                if(Global.QuestMng.Mode == RaidParticipationModes.NotFriends || Global.QuestMng.Mode == RaidParticipationModes.Everyone){
                    toggle.enabled = false;
                    toggle.isOn = true;
                }
                else{
                    toggle.onValueChanged.AddListener(
                        (bool isEveryone) => {
                            Global.QuestMng.Mode = isEveryone ? Global.QuestMng.Mode |  RaidParticipationModes.NotFriends: Global.QuestMng.Mode & ~RaidParticipationModes.NotFriends;
                            Debug.Log(Global.QuestMng.Mode.ToString());
                        }
                    );
                }
            }
        }
        Global.PopMng.contentArray = contentObjects;
        var popup = mediumPop.GetComponent<PopupData>();
        AddContent(contentArray.Count(), popup.content.transform);
        filter.SetActive(true);
        popup.gameObject.SetActive(true);
        popup.gameObject.transform.SetAsLastSibling();
        SetPopup(Record.records["Relief"][0], popup);
        // Runs after SetPopup because SetPopup sets every button sprite from the record; this
        // replaces the sprite of the second button of the double group.
        popup.doubleBtn.button[1].GetComponent<Image>().sprite = Global.ResourceMng.Keep["Button200"]["32"];
        Global.TwnMng.PopOpen(popup.transform);
    }
    /// <summary>
    /// For scroll popups the text is written into the shared record, so it stays for later openings
    /// of the same record; for other types it is ignored.
    /// </summary>
    public void PopOpen(string key,int index,string text){
        var popType = Record.records[key][index].PopupType;
        if (popType == PopupRecord.PopupTypes.Scroll)
        {
            Record.records[key][index].ScrollText = text;
        }
        PopOpen(key,index);
    }

    /// <summary>
    /// Sets the under-scroll text, then opens through the three-argument overload, which sets the
    /// scroll text.
    /// </summary>
    public void PopOpen (string key, int index, string scrollText, string underScrollText) {
        var popType = Record.records[key][index].PopupType;
        if (popType == PopupRecord.PopupTypes.Scroll)
        {
            Record.records[key][index].UnderScrollText = underScrollText;
        }
        PopOpen(key, index, scrollText);
    }
    /// <summary>
    /// Places caller-built content under specialPop at its origin at unit scale and tweens it in;
    /// it stays until SpecialClose.
    /// </summary>
    public void SpecialOpen(GameObject content){
        transform.Find("Canvas").GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceOverlay;
        filter.SetActive(true);
        content.transform.SetParent( specialPop.transform );
        content.transform.localPosition = new Vector3(0,0,0);
        content.transform.localScale = new Vector3(1,1,1);
        Global.TwnMng.PopOpen(content.transform);
    }
    /// <summary>
    /// Each child of specialPop gets its own close tween and, when it ends, is destroyed, and
    /// onComplete is called once for that child. With no children onComplete is not called, and the
    /// filter and render mode stay unchanged.
    /// </summary>
    public void SpecialClose(Action onComplete){
        foreach(Transform content in specialPop.transform){
            Global.TwnMng.PopClose(content,() =>{
                Destroy(content.gameObject);
                filter.SetActive(false);
                transform.Find("Canvas").GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
                onComplete();
            });
        }
    }
}
