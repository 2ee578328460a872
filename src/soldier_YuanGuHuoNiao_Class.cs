/*
 * Defines one soldier type by filling the inherited stats, costs and skills in its constructor.
 * Field initializers run before the constructor body, so each instance's own skill objects already
 * exist when they are assigned.
 */
using UnityEngine;

public class soldier_YuanGuHuoNiao_Class :BaseSoldierClass{
    Skill_Wu_Class skill_Wu = new Skill_Wu_Class ();
    Skill_YanZhu_Class skill_YanZhu_Class = new Skill_YanZhu_Class ();

    public soldier_YuanGuHuoNiao_Class () {
        Name = "远古火鸟";
        Description = "远古珍兽，前往远古世界的钥匙。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 1666000000;
        AttCD = 35d/10;
        costGold_GuYong = 0;
        costGold_AddATK = 22500000000000;
        costGold_costAttCD = 22500000000000;
        ziYuan = 3;
        costZiYuan_GuYong = 0;
        costZiYuan_AddATK = 6000;
        costZiYuan_costAttCD = 6000;
        isBeGuYong = false;
        TeXing = skill_Wu;
        Skills[0] = skill_YanZhu_Class;
        // 833000000 is exactly half the starting ATK of 1666000000.
        AddHowATK = 833000000;
        QuanZhong = 20;
    }
}
