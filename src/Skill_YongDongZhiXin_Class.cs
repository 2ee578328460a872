/*
 * Only when the soldier is exactly level 70, cuts its attack interval by 0.5 with a floor of 0.02,
 * truncates the result to four decimals and refreshes the soldier display. Each call at level 70
 * subtracts again.
 */
using UnityEngine;

/// <summary> 永冻之心 </summary>
public class Skill_YongDongZhiXin_Class : BaseSkillClass
{
    public Skill_YongDongZhiXin_Class()
    {
        this.SkillName = "永冻之心";
        this.SkillDescription = "冰霜女皇的攻击间隔-0.5秒。";
        this.UnlockLV = 70;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        if (who.LV == 70)
        {
            // For example, AttCD 0.3 would become -0.2, so it is set to 0.02 instead.
            if (who.AttCD - 0.5 < 0.02)
            {
                who.AttCD = 0.02;
                who.AttCD = theFourLittleNum(who.AttCD);
            }
            else
            {
                who.AttCD -= 0.5;
                who.AttCD = theFourLittleNum(who.AttCD);
            }
            C_pan_Soldier.showSoldierDate(where);
            C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("永冻之心:冰霜女皇的攻击间隔-0.5秒!"));
        }
    }

    private static double theFourLittleNum(double anum)
    {
        // Truncates toward zero at four decimals: 3.51237 becomes 35123 × 0.0001, about 3.5123,
        // and the double result may not be exact.
        return (int)(anum * 10000d) * 0.0001;
    }
}
