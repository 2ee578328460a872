/*
 * Every 6 seconds picks one of six resource kinds and either grants an amount of it scaled by
 * attack-upgrade level or upgrades the matching building, then re-arms its own timer. An extra
 * cast 0.1 seconds later keeps the kind but rolls grant-or-build again. The exclusive form runs on
 * once started; the fourth-slot form re-checks slot 3 on every tick and stops re-arming when
 * another skill sits there. The branches repeat the same resource and building logic, so a change
 * to amounts or names has to be made in each copy.
 */
using UnityEngine;
public class Skill_DaShangRen_Class : BaseSkillClass
{
    public Skill_DaShangRen_Class()
    {
        SkillName = "大商人";
        SkillDescription = "每6秒，随机获得一些资源(每升5攻击力等级，增加制造量)。有10%概率不是获得资源，而是使一座资源建筑等级+1！";
        UnlockLV = 20;
    }
    /// <summary>
    /// ifNewSkill chooses the loop: false runs the exclusive version, true the fourth-slot version
    /// whose every tick first checks who.Skills[3].
    /// </summary>
    public static void SkillEffect(BaseSoldierClass who, int where, bool ifNewSkill)
    { // 这个计时器不立即开始计时
        Timer.Wait(6, () =>
        {
            // Exclusive form: zhong is drawn as an int from 0 to 5, the upper bound excluded, and
            // indexes both the resource and the building.
            if (!ifNewSkill)
            {
                // 普通技能
                int zhong = Random.Range(0, 6); // 0-5面包…神圣
                // Rolls 0 to 84 grant resources and 85 to 99 upgrade a building, so 85 in 100
                // ticks give resources.
                if (Random.Range(0, 100) < 100 - 15) // 15%概率触发资源建筑升级，85%触发获得资源。
                {
                    // Cheaper resources get larger amounts: the base 2 + AddATK_LV/5 is multiplied
                    // by 100 for kinds 0 and 1, 75 for 2 and 3, 55 for 4 and 5.
                    int howMuch = 0;
                    switch (zhong)
                    {
                        case 0:
                        case 1:
                            // AddATK_LV 12 gives 2 + 2 = 4, so 400 bread or steel; AddATK_LV below
                            // 5 still gives 200.
                            howMuch = (2 + who.AddATK_LV / 5) * 100;
                            break;
                        case 2:
                        case 3:
                            // With the same base of 4 this is 300 frost or flame.
                            howMuch = (2 + who.AddATK_LV / 5) * 75;
                            break;
                        case 4:
                        case 5:
                            // With a base of 4 this is 220 of magic or holy.
                            howMuch = (2 + who.AddATK_LV / 5) * 55;
                            break;
                    }
                    // The amount goes to changeZiYuan as is; the skill text is built from the
                    // Chinese name returned by returnTheZiYuanName and is not passed through
                    // LanguageUtils, unlike most other skill texts here.
                    C_pan_ZiYuan.changeZiYuan(zhong, howMuch);
                    C_Client.show_SkillTxt(where, "大商人:" + returnTheZiYuanName(zhong) + "+" + howMuch);
                }
                else
                {
                    // toBuild gets the same index the resource branch would use, so kind 2
                    // upgrades the frost house.
                    C_pan_ZiYuan.toBuild(zhong);
                    // The building message is assembled from the same index; like the resource
                    // text it is not translated.
                    string str = "大商人建造:升级了";
                    switch (zhong)
                    {
                        case 0:
                            str += "面包坊!";
                            break;
                        case 1:
                            str += "钢铁厂!";
                            break;
                        case 2:
                            str += "冰霜之屋!";
                            break;
                        case 3:
                            str += "烈焰之房!";
                            break;
                        case 4:
                            str += "魔能之居!";
                            break;
                        case 5:
                            str += "圣所!";
                            break;
                        default:
                            str = "";
                            break;
                    }
                    C_Client.show_SkillTxt(where, str);
                }

                // Re-armed right after the effect and before the extra-cast roll, so the next tick
                // comes 6 seconds after this one whether or not an extra cast follows.
                SkillEffect(who, where, false);

                // 施法次数 +1
                if ((100 + Random.Range(0, 100)) < 100 * C_Date.Instance.GaiLv_SpellAgain)
                {
                    // Reached only when GaiLv_SpellAgain exceeds 1: at 1.25 the bound is 125, so
                    // rolls 0 to 24 pass, a 25% chance.
                    Timer.Wait(0.1, () =>
                    {
                        C_Client.show_SkillTxt(where, "再次施法！");
                        int zhong2;
                        // zhong is captured from the enclosing tick, so the extra cast acts on the
                        // same kind even though it runs 0.1 seconds later.
                        zhong2 = zhong; // 沿用本次的资源种类
                        // The grant-or-build roll is made again, so the extra cast can upgrade a
                        // building after the first cast granted resources, or the reverse.
                        if (Random.Range(0, 100) < 100 - 15) // 15%概率触发资源建筑升级，85%触发获得资源。
                        {
                            // Same amounts as the first cast; AddATK_LV is read again when this
                            // runs, so an upgrade in the 0.1-second gap changes the figure.
                            int howMuch = 0;
                            switch (zhong2)
                            {
                                case 0:
                                case 1:
                                    howMuch = (2 + who.AddATK_LV / 5) * 100;
                                    break;
                                case 2:
                                case 3:
                                    howMuch = (2 + who.AddATK_LV / 5) * 75;
                                    break;
                                case 4:
                                case 5:
                                    howMuch = (2 + who.AddATK_LV / 5) * 55;
                                    break;
                            }
                            C_pan_ZiYuan.changeZiYuan(zhong2, howMuch);
                            C_Client.show_SkillTxt(where, "大商人:" + returnTheZiYuanName(zhong2) + "+" + howMuch);
                        }
                        else
                        {
                            // A building upgrade here uses the same index as the first cast.
                            C_pan_ZiYuan.toBuild(zhong2);
                            string str = "大商人建造:升级了";
                            switch (zhong2)
                            {
                                case 0:
                                    str += "面包坊!";
                                    break;
                                case 1:
                                    str += "钢铁厂!";
                                    break;
                                case 2:
                                    str += "冰霜之屋!";
                                    break;
                                case 3:
                                    str += "烈焰之房!";
                                    break;
                                case 4:
                                    str += "魔能之居!";
                                    break;
                                case 5:
                                    str += "圣所!";
                                    break;
                                default:
                                    str = "";
                                    break;
                            }
                            C_Client.show_SkillTxt(where, str);
                        }
                    });
                }
            }
            else
            {
                // 第四个技能
                if (who.Skills[3].SkillName == "大商人")
                {
                    // The slot 3 check runs on every tick; once another skill sits there nothing
                    // happens and no timer is re-armed, ending the loop.
                    int zhong1;
                    // Drawn fresh on each tick, 0 to 5, just like the exclusive branch.
                    zhong1 = Random.Range(0, 6); // 0-5面包…神圣
                    // Same 85-in-100 split between granting and building as the exclusive form.
                    if (Random.Range(0, 100) < 100 - 15) // 15%概率触发资源建筑升级，85%触发获得资源。
                    {
                        int howMuch = 0;
                        switch (zhong1)
                        {
                            case 0:
                            case 1:
                                // Amounts match the exclusive form: a base of 2 + AddATK_LV/5
                                // times 100, 75 or 55 by kind.
                                howMuch = (2 + who.AddATK_LV / 5) * 100;
                                break;
                            case 2:
                            case 3:
                                howMuch = (2 + who.AddATK_LV / 5) * 75;
                                break;
                            case 4:
                            case 5:
                                howMuch = (2 + who.AddATK_LV / 5) * 55;
                                break;
                        }
                        C_pan_ZiYuan.changeZiYuan(zhong1, howMuch);
                        C_Client.show_SkillTxt(where, "大商人:" + returnTheZiYuanName(zhong1) + "+" + howMuch);
                    }
                    else
                    {
                        C_pan_ZiYuan.toBuild(zhong1);
                        string str = "大商人建造:升级了";
                        switch (zhong1)
                        {
                            case 0:
                                str += "面包坊!";
                                break;
                            case 1:
                                str += "钢铁厂!";
                                break;
                            case 2:
                                str += "冰霜之屋!";
                                break;
                            case 3:
                                str += "烈焰之房!";
                                break;
                            case 4:
                                str += "魔能之居!";
                                break;
                            case 5:
                                str += "圣所!";
                                break;
                            default:
                                str = "";
                                break;
                        }
                        C_Client.show_SkillTxt(where, str);
                    }

                    // Re-arms with true so the next tick repeats the slot 3 check.
                    SkillEffect(who, where, true);

                    // 施法次数 +1
                    if ((100 + Random.Range(0, 100)) < 100 * C_Date.Instance.GaiLv_SpellAgain)
                    {
                        // Extra cast for the fourth-slot form, with the same above-1 requirement
                        // on GaiLv_SpellAgain.
                        Timer.Wait(0.1, () =>
                        {
                            C_Client.show_SkillTxt(where, "再次施法！");
                            int zhong2;
                            // zhong1 is captured, so the kind matches this tick while the
                            // grant-or-build roll is redone.
                            zhong2 = zhong1; // 沿用本次的资源种类
                            if (Random.Range(0, 100) < 100 - 15) // 15%概率触发资源建筑升级，85%触发获得资源。
                            {
                                int howMuch = 0;
                                switch (zhong2)
                                {
                                    case 0:
                                    case 1:
                                        howMuch = (2 + who.AddATK_LV / 5) * 100;
                                        break;
                                    case 2:
                                    case 3:
                                        howMuch = (2 + who.AddATK_LV / 5) * 75;
                                        break;
                                    case 4:
                                    case 5:
                                        howMuch = (2 + who.AddATK_LV / 5) * 55;
                                        break;
                                }
                                C_pan_ZiYuan.changeZiYuan(zhong2, howMuch);
                                C_Client.show_SkillTxt(where, "大商人:" + returnTheZiYuanName(zhong2) + "+" + howMuch);
                            }
                            else
                            {
                                C_pan_ZiYuan.toBuild(zhong2);
                                string str = "大商人建造:升级了";
                                switch (zhong2)
                                {
                                    case 0:
                                        str += "面包坊!";
                                        break;
                                    case 1:
                                        str += "钢铁厂!";
                                        break;
                                    case 2:
                                        str += "冰霜之屋!";
                                        break;
                                    case 3:
                                        str += "烈焰之房!";
                                        break;
                                    case 4:
                                        str += "魔能之居!";
                                        break;
                                    case 5:
                                        str += "圣所!";
                                        break;
                                    default:
                                        str = "";
                                        break;
                                }
                                C_Client.show_SkillTxt(where, str);
                            }
                        });
                    }
                }
            }
        });
    }

    /// <summary>
    /// Maps a resource index to its Chinese display name; any index outside 0 to 5 returns an empty
    /// string. FengShou keeps an identical copy.
    /// </summary>
    private static string returnTheZiYuanName(int x)
    {
        string returnString = "";
        switch (x)
        {
            case 0:
                returnString = "面包";
                break;
            case 1:
                returnString = "钢铁";
                break;
            case 2:
                returnString = "冰霜";
                break;
            case 3:
                returnString = "烈焰";
                break;
            case 4:
                returnString = "魔能";
                break;
            case 5:
                returnString = "神圣";
                break;
        }
        return returnString;
    }
}
