/*
 * The constructor fills stats, GuYong costs and two skill slots for one soldier type. skill_Wu
 * goes to TeXing, while skill_YanJian and skill_YuJin take slots 0 and 1.
 */
using UnityEngine;

public class soldier_xiaoRenHuoJianShi_Class :BaseSoldierClass{
    Skill_Wu_Class skill_Wu = new Skill_Wu_Class ();
    Skill_YanJian_Class skill_YanJian = new Skill_YanJian_Class ();
    Skill_YuJin_Class skill_YuJin = new Skill_YuJin_Class ();

    public soldier_xiaoRenHuoJianShi_Class () {
        Name = "小人火剑士";
        Description = "小人火剑士剑上依附着火焰，火焰越多，越有力量！";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 29900;
        // 3500f/1000f evaluates to 3.5.
        AttCD = 3500f/1000f;
        costGold_GuYong = 8713714;
        ziYuan = 3;
        costZiYuan_GuYong = 100;
        isBeGuYong = false;
        TeXing = skill_Wu;
        Skills[0] = skill_YanJian;
        Skills[1] = skill_YuJin;
        QuanZhong = 15;
    }
}
