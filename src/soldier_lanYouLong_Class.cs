/*
 * Defines a soldier type whose constructor sets both GuYong costs to zero. It gives AddATK and
 * costAttCD their own gold and ziYuan costs, then fills two skill slots.
 */
using UnityEngine;

public class soldier_lanYouLong_Class : BaseSoldierClass {
    Skill_Wu_Class skill_Wu = new Skill_Wu_Class();
    Skill_ShiNeng_Class skill_ShiNeng_Class = new Skill_ShiNeng_Class();
    Skill_XieTongGongJi_Class skill_XieTongGongJi_Class = new Skill_XieTongGongJi_Class();

    public soldier_lanYouLong_Class() {
        Name = "蓝幼龙";
        Description = "蓝龙莫洛斯之子，生长在冰之国度。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 3136670000;
        // 45d/10 is double division, giving 4.5.
        AttCD = 45d/10;
        costGold_GuYong = 0;
        costGold_AddATK = 23601699155555;
        costGold_costAttCD = 23601699155555;
        ziYuan = 2;
        costZiYuan_GuYong = 0;
        costZiYuan_AddATK = 4500;
        costZiYuan_costAttCD = 4500; 
        isBeGuYong = false;
        TeXing = skill_Wu;
        Skills[0] = skill_ShiNeng_Class;
        Skills[1] = skill_XieTongGongJi_Class;
        // 1568335000 is half the starting ATK of 3136670000.
        AddHowATK = 1568335000;
        QuanZhong = 20;
    }
}
