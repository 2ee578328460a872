/*
 * On click, restarts the game through C_Book if the player holds at least Restart_XingYunCao_Count
 * XingYunCao, spending that amount first; otherwise it only shows a shortage message.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ButtonClick_ReStart : MonoBehaviour
{
    public int Restart_XingYunCao_Count = 30;
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(delegate ()
        {
            // With the default of 30, a balance of 30 passes and sends -30 to changeXingYunCao,
            // while 29 only shows the message.
            if (C_Date.Instance.XingYunCao >= Restart_XingYunCao_Count)
            {
                C_pan_XingYunCao.changeXingYunCao(-Restart_XingYunCao_Count);
                C_Book.click_ReStartGameYES();
            }
            else
            {

                C_Client.show_littleNews("幸运草不足");

            }

        });

    }
}
