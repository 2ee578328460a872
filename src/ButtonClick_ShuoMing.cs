/*
 * At Start, makes its Button pass its parent GameObject to C_Client.click_shuoMingOk on each
 * click.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ButtonClick_ShuoMing : MonoBehaviour
{
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(delegate ()
        {
            C_Client.click_shuoMingOk(gameObject.transform.parent.gameObject);

        });

    }
}
