/*
 * Defines a soldier type with zero GuYong costs, equal AddATK and costAttCD costs, and three
 * skills in slots 0 to 2.
 */
using UnityEngine;

public class soldier_wanZhiEMo_Class :BaseSoldierClass{
    Skill_MoZhiChanDou_Class skill_MoZhiChanDou = new Skill_MoZhiChanDou_Class ();
    Skill_GuangYuAn_Class skill_GuangYuAn = new Skill_GuangYuAn_Class ();
    Skill_WanMoZhiLi_Class skill_WanMoZhiLi =new Skill_WanMoZhiLi_Class ();

    public soldier_wanZhiEMo_Class () {
        Name = "万之恶魔";
        Description = "传说是万魔之子，受圣天使所感化。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 3596670000;
        // 30d/10 is double division giving 3.
        AttCD = 30d/10;
        costGold_GuYong = 0;
        costGold_AddATK = 25949974050000;
        costGold_costAttCD = 25949974050000;
        ziYuan = 5;
        costZiYuan_GuYong = 0;
        costZiYuan_AddATK = 4100;
        costZiYuan_costAttCD = 4100;
        isBeGuYong = false;
        // TeXing is not assigned here, so it keeps the BaseSoldierClass value.
        Skills[0] = skill_MoZhiChanDou;
        Skills[1] = skill_GuangYuAn;
        Skills[2] = skill_WanMoZhiLi;
        // 1798335000 is half the starting ATK of 3596670000.
        AddHowATK = 1798335000;
        QuanZhong = 20;
    }
}
