/*
 * Keeps the on-screen 幸运草 count in step with C_Date.Instance.XingYunCao and grants a daily gift of
 * 20. Update redraws whenever the shown number differs from the stored one, so changes written
 * elsewhere still appear; changeXingYunCao writes and redraws at once. UpdateTimeStampToDailyGift
 * saves the server time first. When the day part of that time is later than the stored one, it
 * starts a coroutine that waits for C_SaveLoad.isLoadEnd before adding the gift, so the load
 * cannot overwrite it.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class C_pan_XingYunCao : MonoBehaviour
{
    //幸运草数量
    public Text txt_XingYunCao_public;
    /// <summary>
    /// Static copy of the inspector field so the static methods can write the text; it is only set
    /// in Start, so those methods need Start to have run.
    /// </summary>
    private static Text txt_XingYunCao;

    private static int DailyGift_XingYunCao = 20;//每日礼物 幸运草数量
    /// <summary>
    /// -1 makes the first Update redraw unless the stored count is itself -1.
    /// </summary>
    private static int showNum = -1;//当前显示的数量

    void Start()
    {
        firstSet();
    }

    private void firstSet()
    {
        txt_XingYunCao = txt_XingYunCao_public;
        showNum = -1;
    }

    void Update()
    {
        //读档时幸运草是直接赋值的，这里跟上显示
        if (C_Date.Instance != null && showNum != C_Date.Instance.XingYunCao)
        {
            show_XingYunCao();
        }
    }

    //增加（负数为减少）幸运草
    public static void changeXingYunCao(int x)
    {
        C_Date.Instance.XingYunCao += x;
        show_XingYunCao();
    }

    private static void show_XingYunCao()
    {
        showNum = C_Date.Instance.XingYunCao;
        txt_XingYunCao.text = showNum.ToString();
    }

    //用服务器时间更新每日礼物时间戳；isGive为true且距上次已是新的一天，给每日礼物
    async public void UpdateTimeStampToDailyGift(bool isGive)
    {
        long lastTime = long.Parse(SavePrefsManager.GetString("dailyGiftTime", "0"));
        long nowTime = await GameDataManager.Instance.LoadTimeStampData();   //秒
        C_Date.Instance.dailyGiftTime = nowTime;
        SavePrefsManager.SetString("dailyGiftTime", nowTime.ToString());

        // Seconds are multiplied by 1000 before conversion, and .Date drops the time of day, so a
        // second call on the same day sees equal days and gives nothing.
        DateTime lastDay = C_SaveLoad.ConvertIntDateTime(lastTime * 1000).Date;
        DateTime nowDay = C_SaveLoad.ConvertIntDateTime(nowTime * 1000).Date;
        if (isGive && nowDay > lastDay)
        {
            StartCoroutine(timeToGiveDailyGift());
        }
    }

    IEnumerator timeToGiveDailyGift()
    {
        //等读档完，不然读档会盖掉
        while (!C_SaveLoad.isLoadEnd)
        {
            yield return null;
        }
        changeXingYunCao(DailyGift_XingYunCao);
        C_Client.show_littleNews_XYC("每日礼物：获得 {0} 幸运草！", "<color=#ffff00>" + DailyGift_XingYunCao + "</color>");
    }
}
