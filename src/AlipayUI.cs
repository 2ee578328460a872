/*
 * Binds each button to the PayInfo at the same index and labels it with that entry's subject. A
 * click calls the Android activity's ShowToast and then its Pay method, through the activity taken
 * from UnityPlayer.currentActivity.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class PayInfo
{
    public string subject;
    public float money;
    public string title;
}

public class AlipayUI : MonoBehaviour
{
    public List<Button> buttons;

    public List<PayInfo> payInfos;
    AndroidJavaObject currentActivity;
    void Start()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // payInfos needs at least as many entries as buttons. The per-iteration local payInfo
        // gives each click closure its own entry instead of the shared loop index.
        for (int i = 0; i < buttons.Count; i++)
        {
            PayInfo payInfo = payInfos[i];
            buttons[i].GetComponentInChildren<Text>().text = payInfos[i].subject;
            buttons[i].onClick.AddListener(() =>
            {
                Show();
                AliPay(payInfo);
            });
        }



    }

    public void Show()
    {
        currentActivity.Call("ShowToast", "Hello World！");
    }

    public void AliPay(PayInfo payInfo )
    {
        currentActivity.Call("Pay", "ddd");
    }

    
}
