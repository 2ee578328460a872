/*
 * At Start, makes its Button pass its parent GameObject to C_Client.click_closeParentGB on each
 * click.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ButtonClick_BuyInfoOK : MonoBehaviour
{
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(delegate ()
        {
            C_Client.click_closeParentGB(gameObject.transform.parent.gameObject);

        });

    }
}
