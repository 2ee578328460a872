/*
 * At Start, hooks its Button so each click passes this GameObject to C_ShengQi.click_aShengQi.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ButtonClick_ShengQi : MonoBehaviour
{
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(delegate ()
        {
            C_ShengQi.click_aShengQi(gameObject);

        });

    }
}
