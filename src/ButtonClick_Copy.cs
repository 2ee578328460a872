/*
 * On each click of its Button, puts copyString on the system clipboard through UniClipboard and
 * shows a short confirmation message.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ButtonClick_Copy : MonoBehaviour
{

    public string copyString = "";
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(delegate ()
        {
            UniClipboard.SetText(copyString);
            C_Client.show_littleNews("复制成功！");

        });

    }
}
