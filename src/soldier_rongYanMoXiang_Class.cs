/*
 * The constructor fills stats, GuYong costs and two skill slots for one soldier type, using skill
 * objects created by its own field initializers.
 */
using UnityEngine;

public class soldier_rongYanMoXiang_Class : BaseSoldierClass {
    Skill_Wu_Class skill_Wu = new Skill_Wu_Class();
    Skill_ShiYan_Class skill_ShiYan = new Skill_ShiYan_Class();
    Skill_RongYanJianZao_Class skill_RongYanJianZao = new Skill_RongYanJianZao_Class();

    public soldier_rongYanMoXiang_Class() {
        Name = "熔岩魔像";
        Description = "相传是远古熔岩的化身。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 7570000;
        AttCD = 4600f/1000f;
        // 19461628888 exceeds the int and uint ranges, so the literal is typed long.
        costGold_GuYong = 19461628888;
        ziYuan = 3;
        costZiYuan_GuYong = 800;
        isBeGuYong = false;
        TeXing = skill_Wu;
        Skills[0] = skill_ShiYan;
        Skills[1] = skill_RongYanJianZao;
        QuanZhong = 16;
    }
}
