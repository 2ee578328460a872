/*
 * The constructor fills stats, GuYong costs and one skill slot for one soldier type; skill_Wu
 * serves only as TeXing.
 */
using UnityEngine;

public class soldier_tianShiZhanShi_Class :BaseSoldierClass{
    Skill_Wu_Class skill_Wu = new Skill_Wu_Class ();
    Skill_ShengJieZhiLi_Class skill_ShengJieZhiLi = new Skill_ShengJieZhiLi_Class ();

    public soldier_tianShiZhanShi_Class () {
        Name = "天使战士";
        Description = "虔诚的天使战士，信仰神圣带来力量。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 5120000;
        AttCD = 3600f/1000f;
        // 13939565714 is beyond the int and uint ranges, so the literal is typed long.
        costGold_GuYong = 13939565714;
        ziYuan = 5;
        costZiYuan_GuYong = 290;
        isBeGuYong = false;
        TeXing = skill_Wu;
        Skills[0] = skill_ShengJieZhiLi;
        QuanZhong = 16;
    }
}
