/*
 * On a scaled 10% roll, finds a soldier in C_Date.Instance.Soldiers by name and deals extra damage
 * equal to that soldier's ATK times Skill_CanShu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class Skill_JieShi_Class : BaseSkillClass//借势
{
    public Skill_JieShi_Class()
    {
        //技能的名字
        SkillName = "借势";
        //技能描述
        SkillDescription = "场上存在熔岩魔像时，烟雾战士的攻击有10%概率造成额外(熔岩魔像攻击力)点伤害。";
        //技能的解锁等级
        UnlockLV = 25;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        if (Random.Range(1, 101) <= (10) * C_Date.Instance.GaiLv_CanShu)
        {
            long howMuch = 0;
            // A linear scan in which break keeps only the first match, so extra copies of that
            // soldier add nothing.
            for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
            {
                if (C_Date.Instance.Soldiers[i].Name == "熔岩魔像")
                {
                    howMuch = (long)(C_Date.Instance.Soldiers[i].ATK * (float)C_Date.Instance.Skill_CanShu);
                    break;
                }
            }
            // howMuch stays 0 when no soldier matched or when the product truncates to zero or
            // below. In those cases neither damage nor text is produced.
            if (howMuch > 0)
            {
                C_Client.change_Both(howMuch, where);
                C_Client.show_SkillTxt(where,
                LanguageUtils.GetTranslation("借势:") + "<color=#ff0000>" + howMuch + "</color>");
            }

        }



    }
}
