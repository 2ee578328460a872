/*
 * At Start, hooks its Button so each click passes its parent GameObject to
 * C_Client.click_JinHuaShuoMingOk.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ButtonClick_JinHuaShuoMing : MonoBehaviour
{
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(delegate ()
        {
            C_Client.click_JinHuaShuoMingOk(gameObject.transform.parent.gameObject);

        });

    }
}
