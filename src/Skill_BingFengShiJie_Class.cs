/*
 * Only when the soldier is exactly level 50, lowers every soldier's attack interval by 0.5 to a
 * floor of 0.02, truncates it to four decimals and refreshes that soldier's display.
 */
using UnityEngine;
public class Skill_BingFengShiJie_Class : BaseSkillClass
{
    public Skill_BingFengShiJie_Class()
    {
        SkillName = "冰封世界";
        SkillDescription = "当前所有士兵的攻击间隔-0.5。";
        UnlockLV = 50;
    }
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        if (who.LV == 50)
        {
            for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
            {
                // Example: 1.2 becomes 0.7; 0.3 would go to -0.2, so it is set to 0.02 instead.
                if (C_Date.Instance.Soldiers[i].AttCD - 0.5 < 0.02) // 设定上限为0.02。
                {
                    C_Date.Instance.Soldiers[i].AttCD = 0.02;
                    C_Date.Instance.Soldiers[i].AttCD = theFourLittleNum(C_Date.Instance.Soldiers[i].AttCD); // 保留四位小数
                }
                else
                {
                    C_Date.Instance.Soldiers[i].AttCD = C_Date.Instance.Soldiers[i].AttCD - 0.5;
                    C_Date.Instance.Soldiers[i].AttCD = theFourLittleNum(C_Date.Instance.Soldiers[i].AttCD); // 保留四位小数
                }
                C_pan_Soldier.showSoldierDate(i);
            }

            C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("冰封世界:当前所有士兵的攻击间隔-0.5!"));
        }
    }

    /// <summary>
    /// Truncates toward zero through an int cast: 0.12345 becomes 1234 and then 0.1234.
    /// </summary>
    private static double theFourLittleNum(double anum)
    { // 保留四位小数专属方法
        return ((int)(anum * 10000)) * 0.0001;
    }
}
