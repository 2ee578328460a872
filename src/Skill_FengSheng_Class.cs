/*
 * Raises the shared resource-output multiplier ZiYuan_CanShu by 0.2 and announces it; every call
 * stacks another 0.2.
 */
using UnityEngine;
public class Skill_FengSheng_Class : BaseSkillClass
{
    public Skill_FengSheng_Class()
    {
        SkillName = "丰盛";
        SkillDescription = "你所有资源的产量+(20%)。";
        UnlockLV = 30;
    }
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        C_Date.Instance.ZiYuan_CanShu += 0.2f;
        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("丰盛:资源产量+20%"));
    }
}
