/*
 * Builds the shared pop-ups (fading tips, a yes/no box, one reused waiting box and the name-entry
 * panel) by cloning the prefab fields under the scene's Canvas. If the scene has no Canvas, a bare
 * one is created. Each new pop-up is moved to the last sibling so it draws above the canvas's
 * other children. Message keys pass through LanguageUtils.GetTranslation before they are shown.
 * Only the waiting box is remembered, so HideWaitingUI is what removes it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 登录和联网用的通用界面：提示、确认框、等待框、输入名字框。预制体由UIConfig设置
/// </summary>
public class UIManager : Singleton<UIManager>
{
    public Image littleNewPrefab, popupUIPrefab, conformUIPrefab, waitingUIPrefab;
    public PlayerNamePanelController playerNamePrefab;

    //当前显示的等待框
    private Image waitingUI;

    //界面放在当前场景的画布下
    private Transform GetCanvas()
    {
        // When several active canvases exist, FindObjectOfType may return any one of them.
        Canvas canvas = FindObjectOfType<Canvas>();
        if (canvas == null)
        {
            canvas = new GameObject("Canvas").AddComponent<Canvas>();
        }
        return canvas.transform;
    }

    //小提示，过一会自动消失
    public void ShowTips(string msg, params string[] args)
    {
        Image tips = Instantiate(littleNewPrefab, GetCanvas());
        tips.transform.SetAsLastSibling();
        string text = LanguageUtils.GetTranslation(msg, args);
        tips.transform.Find("txt_title").GetComponent<Text>().text = text;
        // Lifetime grows with the translated text: a 10-character message stays 2.5 + 10 × 0.1 =
        // 3.5 seconds.
        Destroy(tips.gameObject, 2.5f + text.Length * 0.1f);
    }

    //确认框，点确定执行onYes，点取消关闭
    public Image ShowConform(System.Action onYes, string msg)
    {
        Image conform = Instantiate(conformUIPrefab, GetCanvas());
        conform.transform.SetAsLastSibling();
        // Title and buttons are looked up under the child Image_UI, so the prefab must keep that
        // path, or Find gives null and the next line throws.
        Transform ui = conform.transform.Find("Image_UI");
        ui.Find("txt_title").GetComponent<Text>().text = LanguageUtils.GetTranslation(msg);
        ui.Find("Button_Yes").GetComponent<Button>().onClick.AddListener(() =>
        {
            // onYes may be null, and then Yes only closes the box; the box is destroyed after the
            // callback, so onYes can still touch it.
            onYes?.Invoke();
            Destroy(conform.gameObject);
        });
        ui.Find("Button_No").GetComponent<Button>().onClick.AddListener(() =>
        {
            Destroy(conform.gameObject);
        });
        return conform;
    }

    //等待框，已经显示时只换文字
    public void ShowWaitingUI(string msg)
    {
        // A waiting box destroyed elsewhere compares equal to null under Unity's ==, so it is
        // rebuilt here rather than reused.
        if (waitingUI == null)
        {
            waitingUI = Instantiate(waitingUIPrefab, GetCanvas());
        }
        // Runs on every call, so a repeat call lifts the box above pop-ups opened since.
        waitingUI.transform.SetAsLastSibling();
        waitingUI.transform.Find("txt_title").GetComponent<Text>().text = LanguageUtils.GetTranslation(msg);
    }

    public void HideWaitingUI()
    {
        if (waitingUI != null)
        {
            Destroy(waitingUI.gameObject);
        }
        // Cleared even when the object was already gone, so the next ShowWaitingUI instantiates a
        // fresh box.
        waitingUI = null;
    }

    //输入名字框
    public PlayerNamePanelController ShowPlayerNameUI()
    {
        PlayerNamePanelController nameUI = Instantiate(playerNamePrefab, GetCanvas());
        nameUI.transform.SetAsLastSibling();
        return nameUI;
    }
}
