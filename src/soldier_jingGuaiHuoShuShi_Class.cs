/*
 * Sets up one soldier type whose constructor fills the inherited stats and costs. The same
 * skill_LieYanShu object is used both as TeXing and in skill slot 0.
 */
using UnityEngine;

public class soldier_jingGuaiHuoShuShi_Class :BaseSoldierClass{
    Skill_LieYanShu_Class skill_LieYanShu = new Skill_LieYanShu_Class ();
    Skill_HuoYanBengFa_Class skill_HuoYanBengFa = new Skill_HuoYanBengFa_Class();

    public soldier_jingGuaiHuoShuShi_Class () {
        Name = "精怪火术士";
        Description = "少有的会施展火法术的精怪。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 150;
        AttCD = 4700f/1000f;
        // The integer arithmetic runs before the assignment: 724280 * 1 / 100 truncates 7242.8 to
        // 7242.
        costGold_GuYong = 724280 * 1/100;
        ziYuan = 3;
        costZiYuan_GuYong = 20;
        costZiYuan_AddATK = 10;
        costZiYuan_costAttCD = 10;
        isBeGuYong = false;
        TeXing = skill_LieYanShu;
        Skills[0] = skill_LieYanShu;
        Skills[1] = skill_HuoYanBengFa;
        QuanZhong = 13;
    }
}
