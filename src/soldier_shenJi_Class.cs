/*
 * Defines a soldier type with zero GuYong costs and equal gold and ziYuan prices for AddATK and
 * costAttCD. Two skills fill slots 0 and 1.
 */
using UnityEngine;

public class soldier_shenJi_Class :BaseSoldierClass{
    Skill_Wu_Class skill_Wu = new Skill_Wu_Class ();
    Skill_JinJi_Class skill_JinJi_Class = new Skill_JinJi_Class ();
    Skill_JiMingPoXiao_Class skill_JiMingPoXiao_Class = new Skill_JiMingPoXiao_Class ();

    public soldier_shenJi_Class () {
        Name = "神鸡";
        Description = "神兽之一，能带来无尽的财富。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 2366670000;
        // 40d / 10 is double division, giving 4.
        AttCD = 40d / 10;
        costGold_GuYong = 0;
        costGold_AddATK = 15685105425000;
        costGold_costAttCD = 15685105425000;
        ziYuan = 0;
        costZiYuan_GuYong = 0;
        costZiYuan_AddATK = 10000;
        costZiYuan_costAttCD = 10000;
        isBeGuYong = false;
        TeXing = skill_Wu;
        Skills[0] = skill_JinJi_Class;
        Skills[1] = skill_JiMingPoXiao_Class;
        // 1183335000 is half the starting ATK of 2366670000.
        AddHowATK = 1183335000;
        QuanZhong = 20;
    }
}
