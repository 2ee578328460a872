/*
 * Registers the punishment skill at level 35; afterwards its common handler runs with the
 * attacking soldier and may deal that soldier's attack as extra damage.
 */
using UnityEngine;
public class Skill_ChengJie_Class : BaseSkillClass
{
    public Skill_ChengJie_Class() 
    {
        SkillName = "惩戒";
        SkillDescription = "每当一个士兵攻击时，惩戒天使都有4%概率发动惩戒，对BOSS造成(该士兵攻击力)点伤害。";
        UnlockLV = 35;
    }
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        if (who.LV == 35)
            C_Date.Instance.commonSkills.Add("惩戒");
    }
    public static void SkillEffect_commonSkill(BaseSoldierClass who, int where) // 这个技能有点特殊，要传who进去
    {
        // Roll 1 to 100 against 4 times GaiLv_CanShu, so 4% at factor 1; the text goes to the
        // first 惩戒天使, and damage applies even without one.
        if (Random.Range(1, 101) <= 4 * C_Date.Instance.GaiLv_CanShu)
        {
            long how = who.ATK;
            C_Client.change_Both(how, where);
            for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
            {
                if (C_Date.Instance.Soldiers[i].Name == "惩戒天使")
                {
                    C_Client.show_SkillTxt(i, LanguageUtils.GetTranslation("惩戒:") + "<color=#ff0000>" + how + "</color>");
                    break;
                }
            }
        }
    }
}
