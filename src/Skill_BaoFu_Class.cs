/*
 * Turns bread into attack power for the soldier at slot where, and shows the gain as floating
 * skill text.
 */
using UnityEngine;
public class Skill_BaoFu_Class : BaseSkillClass
{
    public Skill_BaoFu_Class()
    {
        SkillName = "饱腹";
        SkillDescription = "赤恶鬼将吃下的面包等额转化成攻击力。吃饱了，就有力气。";
        UnlockLV = 20;
    }
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // Example: AddATK_LV 30 gives 150, but with only 100 bread the gain is 100.
        long how = (long)C_Date.Instance.ZiYuans[0] < who.AddATK_LV * 5 ? C_Date.Instance.ZiYuans[0] : who.AddATK_LV * 5; // 每升1级，获得5点(ATK)，最大限制是面包资源量。
        C_pan_Soldier.public_addATK(where, how);
        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("饱腹:攻击力+") + how);
    }
}
