/*
 * Per attack makes two independent rolls: one may deal damage from magic or holy stock, the other
 * may grant magic or holy resource scaled by level.
 */
using UnityEngine;
public class Skill_GuangYuAn_Class : BaseSkillClass
{
    public Skill_GuangYuAn_Class()
    {
        SkillName = "光与暗";
        SkillDescription = "攻击时7%概率附加(魔能*1000)或者(神圣*1000)点伤害。同时，攻击时7%概率产生(等级*100魔能)或者(等级*100神圣)。前身黑暗，后身光明。";
        UnlockLV = 5;
    }
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // Roll 1 to 100 against 7 times GaiLv_CanShu; a coin flip then picks resource 4 or 5, so
        // 250 magic deals 250,000.
        if (Random.Range(1, 101) <= 7 * C_Date.Instance.GaiLv_CanShu)
        {
            long how = 0;
            if (Random.Range(0, 2) == 0)
            { // 魔能伤害
                how = (long)C_Date.Instance.ZiYuans[4] * 1000;
            }
            else
            {
                how = (long)C_Date.Instance.ZiYuans[5] * 1000;
            }
            C_Client.change_Both(how, where);
            C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("光与暗:") + "<color=#ff0000>" + how + "</color>");
        }
        // Fixed 7% with no factor; a level-12 soldier grants 1,200 of whichever resource the coin
        // flip picks.
        if (Random.Range(1, 101) <= 7)
        {
            int howMuch = who.LV * 100; // 魔能固定*100
            if (Random.Range(0, 2) == 0)
            { // 增加魔能
                C_pan_ZiYuan.changeZiYuan(4, howMuch);
                C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("光与暗:魔能+") + howMuch);
            }
            else
            {
                C_pan_ZiYuan.changeZiYuan(5, howMuch);
                C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("光与暗:神圣+") + howMuch);
            }
        }
    }
}
