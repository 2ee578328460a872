/*
 * Registers the deer-warrior tutoring skill at level 15; the common handler then gives the soldier
 * at where attack equal to twice the first deer warrior's level.
 */
using UnityEngine;
public class Skill_CongHui_Class : BaseSkillClass
{
    public Skill_CongHui_Class()
    {
        SkillName = "聪慧";
        SkillDescription = "所有士兵升级时，都可以得到鹿战士指导，额外获得攻击力。(额外攻击力=鹿战士等级*2)";
        UnlockLV = 15;
    }
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        if (who.LV == 15)
            C_Date.Instance.commonSkills.Add("聪慧");
    }
    public static void SkillEffect_commonSkill(BaseSoldierClass who, int where)
    {
        if (who.Name != "鹿战士")
        {
            // Stays 0 if no 鹿战士 is found, and the zero gain is still applied and shown; a level-40
            // deer warrior gives 80.
            int forAdd = 0;
            for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
            {
                if (C_Date.Instance.Soldiers[i].Name == "鹿战士")
                {
                    forAdd = C_Date.Instance.Soldiers[i].LV * 2;
                    break;
                }
            }
            C_pan_Soldier.public_addATK(where, forAdd);
            C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("鹿战士的聪慧指导:攻击力+") + forAdd);
        }
    }
}
