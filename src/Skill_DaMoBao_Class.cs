/*
 * Every 10 seconds deals damage built from frost, flame and magic stock (resources 2, 3 and 4),
 * then re-arms its own timer. The exclusive form also adds five times the soldier's attack; the
 * fourth-slot form omits it and stops once slot 3 holds another skill.
 */
using UnityEngine;
public class Skill_DaMoBao_Class : BaseSkillClass
{
    public Skill_DaMoBao_Class()
    {
        SkillName = "大魔爆";
        SkillDescription = "每10秒释放一次大魔爆，造成(冰霜*1000+烈焰*1000+魔能*3000)点伤害。";
        UnlockLV = 25;
    }
    public static void SkillEffect(BaseSoldierClass who, int where, bool ifNewSkill)
    { // 这个计时器不立即开始计时
        Timer.Wait(10, () =>
        {
            // ATK*5 sits outside the Skill_CanShu product. Attack 100, frost 10, flame 20, magic
            // 5, factor 1: 500 + 10000 + 20000 + 15000 = 45,500.
            if (!ifNewSkill)
            {
                // 普通技能
                long how = (long)(who.ATK * 5 + ((long)C_Date.Instance.ZiYuans[2] * 1000 + (long)C_Date.Instance.ZiYuans[3] * 1000 + (long)C_Date.Instance.ZiYuans[4] * 3000) * C_Date.Instance.Skill_CanShu);
                // Resources are cast to long before multiplying; a total over 9e18 or wrapped
                // negative is clamped to 9e18.
                if (how > 9000000000000000000 || how < 0) { how = 9000000000000000000; }
                C_Client.change_Both(how, where);
                C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("大魔爆:") + "<color=#ff0000>" + how + "</color>");

                SkillEffect(who, where, false);

                // 施法次数 +1
                if ((100 + Random.Range(0, 100)) < 100 * C_Date.Instance.GaiLv_SpellAgain)
                {
                    // The extra cast repeats the same how after 0.1 seconds; it can pass only when
                    // GaiLv_SpellAgain exceeds 1.
                    Timer.Wait(0.1, () =>
                    {
                        C_Client.show_SkillTxt(where, "再次施法！");
                        C_Client.change_Both(how, where);
                        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("大魔爆:") + "<color=#ff0000>" + how + "</color>");
                    });
                }
            }
            else
            {
                // 第四个技能
                if (who.Skills[3].SkillName == "大魔爆")
                {
                    // Same stock sum without the attack term: the example above gives 45,000.
                    long how1 = (long)(((long)C_Date.Instance.ZiYuans[2] * 1000 + (long)C_Date.Instance.ZiYuans[3] * 1000 + (long)C_Date.Instance.ZiYuans[4] * 3000) * C_Date.Instance.Skill_CanShu);
                    if (how1 > 9000000000000000000 || how1 < 0) { how1 = 9000000000000000000; }
                    C_Client.change_Both(how1, where);
                    C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("大魔爆:") + "<color=#ff0000>" + how1 + "</color>");

                    SkillEffect(who, where, true);

                    // 施法次数 +1
                    if ((100 + Random.Range(0, 100)) < 100 * C_Date.Instance.GaiLv_SpellAgain)
                    {
                        Timer.Wait(0.1, () =>
                        {
                            C_Client.show_SkillTxt(where, "再次施法！");
                            C_Client.change_Both(how1, where);
                            C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("大魔爆:") + "<color=#ff0000>" + how1 + "</color>");
                        });
                    }
                }
            }
        });
    }
}
