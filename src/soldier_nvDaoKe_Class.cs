/*
 * The constructor fills stats, costs and two skills for one soldier type; all three ziYuan costs
 * are zero.
 */
using UnityEngine;

public class soldier_nvDaoKe_Class :BaseSoldierClass{
    Skill_QianNengJiFa_Class skill_QianNengJiFa = new Skill_QianNengJiFa_Class ();
    Skill_LiLiangYongXian_Class skill_LiLiangYongXian = new Skill_LiLiangYongXian_Class ();

    public soldier_nvDaoKe_Class () {
        Name = "女刀客";
        Description = "一直磨炼着自己，期待着有一天能激发强大的力量。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 12;
        AttCD = 3700f/1000f;
        AddHowATK = 5;
        costGold_GuYong = 402;
        ziYuan = 6;
        costZiYuan_GuYong = 0;
        costZiYuan_AddATK = 0;
        costZiYuan_costAttCD = 0;
        isBeGuYong = false;
        // TeXing is never assigned in this constructor, so it keeps whatever BaseSoldierClass
        // sets; both skill fields go into Skills instead.
        Skills[0] = skill_QianNengJiFa;
        Skills[1] = skill_LiLiangYongXian;
        QuanZhong = 11;
    }
}
