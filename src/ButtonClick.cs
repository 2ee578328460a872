/*
 * At Start, hooks its Button so each click passes this GameObject to C_pan_Soldier.click_soldier.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ButtonClick : MonoBehaviour
{
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(delegate ()
        {
            C_pan_Soldier.click_soldier(gameObject);

        });

    }
}
