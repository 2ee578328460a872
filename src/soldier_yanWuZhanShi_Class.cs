/*
 * The constructor fills stats, GuYong costs and one skill slot for one soldier type, with skill_Wu
 * as TeXing.
 */
using UnityEngine;

public class soldier_yanWuZhanShi_Class :BaseSoldierClass{
    Skill_Wu_Class skill_Wu = new Skill_Wu_Class ();
    Skill_JieShi_Class skill_JieShi = new Skill_JieShi_Class ();

    public soldier_yanWuZhanShi_Class () {
        Name = "烟雾战士";
        Description = "据说是熔岩魔像的衍生物，时不时会狐假虎威一把！";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 2300;
        AttCD = 3200f/1000f;
        // 3135666 * 1 / 10 is integer math: 313566.6 truncates to 313566.
        costGold_GuYong = 3135666 * 1/10;
        ziYuan = 4;
        costZiYuan_GuYong = 20;
        isBeGuYong = false;
        TeXing = skill_Wu;
        Skills[0] = skill_JieShi;
        QuanZhong = 13;
    }
}
