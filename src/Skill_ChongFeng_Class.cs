/*
 * On attack, may add burst damage scaled by attack and speed levels and divided by the attack
 * interval.
 */
using UnityEngine;
public class Skill_ChongFeng_Class : BaseSkillClass
{
    public Skill_ChongFeng_Class()
    {
        SkillName = "冲锋";
        SkillDescription = "攻击时25%概率附加额外(31*攻击力等级*攻速等级/攻击间隔)点伤害。";
        UnlockLV = 35;
    }
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        if (Random.Range(0, 1000) <= 250 * C_Date.Instance.GaiLv_CanShu)
        {
            // AddATK_LV 10, costAttCD_LV 4, AttCD 0.5: 1240/0.5 = 2480; level 140 then triples it
            // to 7440.
            long how = (long)(31 * who.AddATK_LV * who.costAttCD_LV / (who.AttCD));
            how *= (1 + who.LV / 70);
            C_Client.change_Both(how, where);
            C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("冲锋:") + "<color=#ff0000>" + how + "</color>");
        }
    }
}
