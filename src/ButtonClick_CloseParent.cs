/*
 * At Start, makes its Button pass its parent GameObject to C_Client.click_liXianOk on each click.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ButtonClick_CloseParent : MonoBehaviour
{
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(delegate ()
        {
            C_Client.click_liXianOk(gameObject.transform.parent.gameObject);

        });

    }
}
