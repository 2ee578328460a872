/*
 * The constructor fills the inherited stats, costs and skills for one soldier type.
 */
using UnityEngine;

public class soldier_liuJianKe_Class :BaseSoldierClass{
    Skill_Wu_Class skill_Wu = new Skill_Wu_Class ();
    Skill_YiDaoLiu_Class skill_YiDaoLiu = new Skill_YiDaoLiu_Class ();

    public soldier_liuJianKe_Class () {
        Name = "柳剑客";
        Description = "七剑客之一，绝技一刀流。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 477000;
        AttCD = 3100f/1000f;
        // Only the GuYong costs are set here; the AddATK and costAttCD costs keep whatever
        // BaseSoldierClass gives them.
        costGold_GuYong = 388278000;
        ziYuan = 4;
        costZiYuan_GuYong = 270;
        isBeGuYong = false;
        TeXing = skill_Wu;
        Skills[0] = skill_YiDaoLiu;
        QuanZhong = 15;
    }
}
