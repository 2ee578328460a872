/*
 * Defines a soldier type whose GuYong costs are zero, while AddATK and costAttCD each cost 177233
 * gold and 10 ziYuan. Two skills fill slots 0 and 1.
 */
using UnityEngine;

public class soldier_maoShangRen_Class : BaseSoldierClass {
    Skill_Wu_Class skill_Wu = new Skill_Wu_Class();
    Skill_LiXi_Class skill_LiXi_Class = new Skill_LiXi_Class();
    Skill_DaShangRen_Class skill_DaShangRen_Class = new Skill_DaShangRen_Class();

    public soldier_maoShangRen_Class() {
        Name = "猫商人";
        Description = "猫商人并不喜欢战斗，它更喜欢金币还有各类奇特的物品。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 2600;
        AttCD = 3;
        costGold_GuYong = 0;
        costGold_AddATK = 177233;
        costGold_costAttCD = 177233;
        ziYuan = 4;
        costZiYuan_GuYong = 0;
        costZiYuan_AddATK = 10;
        costZiYuan_costAttCD = 10;
        isBeGuYong = false;
        TeXing = skill_Wu;
        Skills[0] = skill_LiXi_Class;
        Skills[1] = skill_DaShangRen_Class;
        // 1300 is half the starting ATK of 2600, the same ratio used by the other types here with
        // zero GuYong costs.
        AddHowATK = 1300;
        QuanZhong = 20;
    }
}
