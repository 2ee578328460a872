/*
 * Adds 1.2 × AddHowATK on top of ATK and shows a text. For example, AddHowATK 50 adds 60, and
 * fractions are truncated.
 */
using UnityEngine;

/// <summary> 远古之躯 </summary>
public class Skill_YuanGuZhiQu_Class : BaseSkillClass
{
    public Skill_YuanGuZhiQu_Class()
    {
        this.SkillName = "远古之躯";
        this.SkillDescription = "升级攻击力时，所提升的攻击力额外增加120%。";
        this.UnlockLV = 0;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        who.ATK += (long)(who.AddHowATK * 1.2);
        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("远古之躯！"));
    }
}
