/*
 * The constructor fills stats and GuYong costs for one soldier type and puts its one skill object
 * in both TeXing and slot 0. QuanZhong is left at the base value.
 */
using UnityEngine;

public class soldier_xiaoRenShuangFaShi_Class :BaseSoldierClass{
    Skill_Wu_Class skill_Wu = new Skill_Wu_Class ();

    public soldier_xiaoRenShuangFaShi_Class () {
        Name = "小人霜法师";
        Description = "平时是厨师，一旦发生了战争就变身为战士。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 682;
        AttCD = 4000f/1000f;
        // 613800/10 is integer division and gives exactly 61380.
        costGold_GuYong = 613800/10;
        ziYuan = 2;
        costZiYuan_GuYong = 100;
        isBeGuYong = false;
        TeXing = skill_Wu;
        Skills[0] = skill_Wu;
    }
}
