/*
 * The constructor fills stats, GuYong costs and two skill slots for one soldier type, with
 * skill_Wu as TeXing.
 */
using UnityEngine;

public class soldier_yaTianGou_Class :BaseSoldierClass{
    Skill_Wu_Class skill_Wu = new Skill_Wu_Class ();
    Skill_TunYue_Class skill_TunYue =new Skill_TunYue_Class ();
    Skill_YaoLi_Class skill_YaoLi = new Skill_YaoLi_Class ();

    public soldier_yaTianGou_Class () {
        Name = "鸦天狗";
        Description = "没错，这就是那个传说中吃月的天狗！";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 330000;
        AttCD = 4100f/1000f;
        // 21615000 * 10 is int arithmetic giving 216150000, which still fits below int's maximum
        // of 2147483647.
        costGold_GuYong = 21615000 * 10;
        ziYuan = 4;
        costZiYuan_GuYong = 200;
        isBeGuYong = false;
        TeXing = skill_Wu;
        Skills[0] = skill_TunYue;
        Skills[1] = skill_YaoLi;
        QuanZhong = 13;
    }
}
