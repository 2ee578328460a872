/*
 * Defines a soldier type with zero GuYong costs and separate gold and ziYuan costs for AddATK and
 * costAttCD, which are set equal to each other. Two skills fill slots 0 and 1.
 */
using UnityEngine;

public class soldier_shiZhiMoShen_Class :BaseSoldierClass{
    Skill_Wu_Class skill_Wu = new Skill_Wu_Class ();
    Skill_GuoQuChongXian_Class skill_GuoQuChongXian = new Skill_GuoQuChongXian_Class ();
    Skill_WeiLaiLinJin_Class skill_WeiLaiLinJin =new Skill_WeiLaiLinJin_Class ();

    public soldier_shiZhiMoShen_Class () {
        Name = "时之魔神";
        Description = "掌控时间奥妙的魔神，由大法师通过时之魔阵召唤而出。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 1876670000;
        // 3500f/1000f is float division giving 3.5.
        AttCD = 3500f/1000f;
        costGold_GuYong = 0;
        costGold_AddATK = 13008004057142;
        costGold_costAttCD = 13008004057142;
        ziYuan = 4;
        costZiYuan_GuYong = 0;
        costZiYuan_AddATK = 3000;
        costZiYuan_costAttCD = 3000;
        isBeGuYong = false;
        TeXing = skill_Wu;
        Skills[0] = skill_GuoQuChongXian;
        Skills[1] = skill_WeiLaiLinJin;
        // 938335000 is half the starting ATK of 1876670000.
        AddHowATK = 938335000;
        QuanZhong = 20;
    }
}
