/*
 * After each attack raises this soldier's attack by 1 + LV/12, integer division, and shows it:
 * level 30 gives 3.
 */
using UnityEngine;
public class Skill_BingShe_Class : BaseSkillClass
{
    public Skill_BingShe_Class()
    {
        SkillName = "冰摄";
        SkillDescription = "冰之女儿每次攻击后，获得(1+等级/12)攻击力。";
        UnlockLV = 0;
    }
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        int how = (1 + who.LV / 12);
        C_pan_Soldier.public_addATK(where, how);

        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("冰摄:攻击力+") + how);
    }
}
