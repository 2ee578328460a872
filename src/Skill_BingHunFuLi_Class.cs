/*
 * Registers the frost-absorb skill in the shared common-skill list at level 25; the common handler
 * then grants attack whenever resource 2 is produced.
 */
using UnityEngine;
public class Skill_BingHunFuLi_Class : BaseSkillClass
{
    public Skill_BingHunFuLi_Class()
    {
        SkillName = "冰魂附力";
        SkillDescription = "每当有新生冰霜时，冰魂可以吸收其中的力量。冰霜之屋生产冰霜时，小人冰魂使获得(生产量*2)点攻击力。";
        UnlockLV = 25;
    }
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        if (who.LV == 25)
            C_Date.Instance.commonSkills.Add("冰魂附力");
    }
    /// <summary>
    /// Only the first soldier named 小人冰魂使 gains; producing 30 frost adds 60 attack, and with no
    /// such soldier nothing happens.
    /// </summary>
    public static void SkillEffect_commonSkill(int whichZiYuan, long how)
    {
        if (whichZiYuan == 2)
        {
            for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
            {
                if (C_Date.Instance.Soldiers[i].Name == "小人冰魂使")
                {
                    long add = how * 2;
                    C_pan_Soldier.public_addATK(i, add);
                    C_Client.show_SkillTxt(i, LanguageUtils.GetTranslation("冰魂附力:攻击力+") + add);
                    break;
                }
            }
        }
    }
}
