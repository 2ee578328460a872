/*
 * Switches the pages under the top buttons. Start copies the pages into a static array and wires
 * each button to its own index. Each switch first collapses the soldier and hire panels, then
 * moves the frame to the chosen button, then shows only the chosen page.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 顶部按钮切换页面。按钮与页面一一对应，顺序同 C_Client.btn_topPanBtn_public（5个）；
/// 雇佣在正中（下标2）：教程第三步的两块半屏蔽只露出中间的按钮。
/// </summary>
public class TheTopSliderControl : MonoBehaviour
{
    public Button[] btn_topBtn_public = new Button[5];      //顶部按钮
    public GameObject[] pan_public = new GameObject[5];     //对应的页面
    private static GameObject[] pans = new GameObject[5];

    private const int guyong = 2;

    void Start()
    {
        for (int i = 0; i < pan_public.Length; i++)
        {
            pans[i] = pan_public[i];
        }
        for (int i = 0; i < btn_topBtn_public.Length; i++)
        {
            // Copies i so each listener keeps its own index instead of the loop's final value.
            int x = i;
            btn_topBtn_public[i].onClick.AddListener(() => { click_TopBtn(x); });
        }
    }

    //雇佣按钮（教程里也会调用）
    public static void OnButtonClick_guyong()
    {
        click_TopBtn(guyong);
    }

    //切换到第x页：收起士兵信息和雇佣信息，外框移到第x个按钮，只显示第x页
    private static void click_TopBtn(int x)
    {
        C_pan_Soldier.click_TopBtn_HaveToDo_soldier();
        C_pan_GuYong.click_TopBtn_HaveToDo_guYong();
        C_Client.moveImg_TopBTNWaiKuang(x);
        for (int i = 0; i < pans.Length; i++)
        {
            pans[i].SetActive(i == x);
        }
    }
}
