/*
 * Runs the attack-time effects of owned ShengQi items for the soldier at index whox.
 * toCheckShengQiSkill_Attack loops over C_Date.Instance.ShengQis and dispatches BianHao 7, 8, 9
 * and 15 to one handler each, passing the item's level. Other items are skipped here because
 * C_ShengQi applies their bonuses as stored values. Each handler rolls its own chance with
 * UnityEngine.Random, then raises attack, resources, damage or gold through other classes and
 * shows a message.
 */
using UnityEngine;
using UnityEngine.UI;

public class C_ShengQi_Skill : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    public static void toCheckShengQiSkill_Attack(int whox)
    {
        checkShengQiSkill_Attack(whox);
    }

    private static void checkShengQiSkill_Attack(int whox)
    {
        for (int i = 0; i < C_Date.Instance.ShengQis.Count; i++)
        {
            switch (C_Date.Instance.ShengQis[i].BianHao)
            {
                case 7:     //红龙之心
                    ShengQiSkill_HongLongZhiXin(whox, C_Date.Instance.ShengQis[i].LV);
                    break;
                case 8:     //摄取之爪
                    ShengQiSkill_SheQuZhiZhua(whox, C_Date.Instance.ShengQis[i].LV);
                    break;
                case 9:     //钢炼拳套
                    ShengQiSkill_GangLianQuanTao(whox, C_Date.Instance.ShengQis[i].LV);
                    break;
                case 15:    //黄金权杖
                    ShengQiSkill_HuangJinQuanZhang(whox, C_Date.Instance.ShengQis[i].LV);
                    break;
                default:
                    break;
            }
        }
    }


    //红龙之心 
    private static void ShengQiSkill_HongLongZhiXin(int whox, int LVx)
    {
        // The int Range excludes 100000, so 15 of 100000 outcomes pass, which is 0.015%. At level
        // 3, b = 0.01, so a soldier with ATK 5000 gains 50.
        if (Random.Range(0, 100000) < 15)
        {
            double b = 0.004 + LVx * 0.002;
            long a = (long)(C_Date.Instance.Soldiers[whox].ATK * b);
            C_pan_Soldier.public_addATK(whox, a);
            C_Client.show_littleNews("红龙之心使 {0} 的攻击力增加了{1}%！",
                "<color=#0000FF>" + C_Date.Instance.Soldiers[whox].Name + "</color>",
                (b * 100).ToString());
        }
    }

    //摄取之爪
    private static void ShengQiSkill_SheQuZhiZhua(int whox, int LVx)
    {
        // Range(0, 100) <= 9 accepts the values 0 to 9, a 10% chance; only ziYuan 0 to 5 qualify,
        // the range returnTheZiYuanName can name.
        if ((Random.Range(0, 100) <= 9)
            && (C_Date.Instance.Soldiers[whox].ziYuan >= 0)
            && (C_Date.Instance.Soldiers[whox].ziYuan < 6))
        {
            int changes = 20 + LVx * 10;
            C_pan_ZiYuan.changeZiYuan(C_Date.Instance.Soldiers[whox].ziYuan, changes);
            C_Client.show_SkillTxt(whox,
                LanguageUtils.GetTranslation("摄取:+") + changes.ToString() + LanguageUtils.GetTranslation(returnTheZiYuanName(C_Date.Instance.Soldiers[whox].ziYuan)));
        }
    }
    private static string returnTheZiYuanName(int x)
    {
        string a = "";
        switch (x)
        {
            case 0:
                a = "面包";
                break;
            case 1:
                a = "钢铁";
                break;
            case 2:
                a = "冰霜";
                break;
            case 3:
                a = "烈焰";
                break;
            case 4:
                a = "魔能";
                break;
            case 5:
                a = "神圣";
                break;
            default:
                break;
        }
        return a;
    }



    //钢炼拳套
    private static void ShengQiSkill_GangLianQuanTao(int whox, int LVx)
    {
        if ((C_Date.Instance.Soldiers[whox].ziYuan == 1)
            && (Random.Range(0, 100) <= 9))
        {
            // The sum starts at 1. Two ziYuan-1 soldiers with ATK 100 and 200 at level 2 give 301
            // * 0.7 = 210.7, truncated to 210.
            long s = 1;
            for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
            {
                if (C_Date.Instance.Soldiers[i].ziYuan == 1)
                {
                    s += C_Date.Instance.Soldiers[i].ATK;
                }
            }
            s = (long)(s * (0.4 + LVx * 0.15));
            // A negative or oversized result is replaced by 9000000000000000000.
            if (s > 9000000000000000000 || s < 0)
            {
                s = 9000000000000000000;
            }

            C_Client.change_Both(s);
            C_Client.show_SkillTxt(whox,
                LanguageUtils.GetTranslation("小钢铁神拳！") + "<color=#ff0000>" + s.ToString() + "</color>");
        }
    }

    //黄金权杖
    private static void ShengQiSkill_HuangJinQuanZhang(int whox, int LVx)
    {
        // A 5% chance; at level 1 a soldier with ATK 1000 yields 1000 * 0.5 = 500 gold, with the
        // same clamp as the gauntlet.
        if (Random.Range(0, 100) < 5)
        {
            long s = (long)(C_Date.Instance.Soldiers[whox].ATK * (0.35 + LVx * 0.15));
            if (s < 0 || s > 9000000000000000000)
            {
                s = 9000000000000000000;
            }
            C_Client.add_Gold(s);

            C_Client.show_SkillTxt(whox, LanguageUtils.GetTranslation("黄金权杖！金币+") + "<color=#ff0000>" + s.ToString() + "</color>");
        }
    }
}
