/*
 * Registers the harvest skill at level 50; its common handler, given a produced resource index and
 * amount, may grant that amount again and announce it on the first 丰收天使.
 */
using UnityEngine;
public class Skill_FengShou_Class : BaseSkillClass
{
    public Skill_FengShou_Class()
    {
        SkillName = "丰收";
        SkillDescription = "资源产出时有15%概率获得2倍产量。";
        UnlockLV = 50;
    }
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        if (who.LV == 50)
            C_Date.Instance.commonSkills.Add("丰收");
    }
    public static void SkillEffect_commonSkill(int whichZiYuan, long how) // 特殊技能发动类 主士兵
    {
        // Fixed 15%: rolls 1 to 15 of 1 to 100 pass, with no GaiLv_CanShu factor. Producing 40
        // steel then grants another 40, doubling it.
        if (Random.Range(1, 101) <= 15)
        {
            C_pan_ZiYuan.changeZiYuan(whichZiYuan, how);
            for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
            {
                if (C_Date.Instance.Soldiers[i].Name == "丰收天使")
                {
                    C_Client.show_SkillTxt(i, LanguageUtils.GetTranslation("丰收:") + returnTheZiYuanName(whichZiYuan) + "+" + how);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Same index-to-name table as the merchant skill's copy; indexes outside 0 to 5 give an empty
    /// string.
    /// </summary>
    private static string returnTheZiYuanName(int x)
    {
        string returnString = "";
        switch (x)
        {
            case 0:
                returnString = "面包";
                break;
            case 1:
                returnString = "钢铁";
                break;
            case 2:
                returnString = "冰霜";
                break;
            case 3:
                returnString = "烈焰";
                break;
            case 4:
                returnString = "魔能";
                break;
            case 5:
                returnString = "神圣";
                break;
        }
        return returnString;
    }
}
