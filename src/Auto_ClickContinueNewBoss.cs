/*
 * Counts Update calls while enabled and fires every click listener on its own Button once, on the
 * 750th frame after enabling.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Auto_ClickContinueNewBoss : MonoBehaviour
{

    /// <summary>
    /// Static, so all instances share one counter; the delay is in frames, so its length in seconds
    /// depends on frame rate.
    /// </summary>
    public static int tTime;

    void Start()
    {

    }

    void Update()
    {
        tTime++;

        if (tTime == 750)
        {
            clickButton();
        }

    }



    void clickButton()
    {

    
        Button b = gameObject.GetComponent<Button>();
        b.onClick.Invoke();

    }



    void OnEnable()
    {
        tTime = 0;
    }
}
