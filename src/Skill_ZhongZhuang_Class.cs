/*
 * Adds AddATK_LV² × LV to ATK and shows a text. For example, AddATK_LV 10 at LV 3 adds 300. The
 * product is computed in int before it is added to the long ATK.
 */
using UnityEngine;

/// <summary> 重装 </summary>
public class Skill_ZhongZhuang_Class : BaseSkillClass
{
    public Skill_ZhongZhuang_Class()
    {
        this.SkillName = "重装";
        this.SkillDescription = "该单位攻击力惊人，但攻击速度十分缓慢。升级攻击力时，额外增加(攻击力等级*攻击力等级*等级)点攻击力。";
        this.UnlockLV = 0;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        who.ATK += (who.AddATK_LV * who.AddATK_LV * who.LV);
        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("重装:额外增加攻击力！"));
    }
}
