/*
 * The constructor fills stats, GuYong costs and two skill slots for one soldier type. It leaves
 * the AddATK and costAttCD costs to BaseSoldierClass.
 */
using UnityEngine;

public class soldier_xiaoRenFengZhanShi_Class :BaseSoldierClass{
    Skill_Wu_Class skill_Wu = new Skill_Wu_Class ();
    Skill_FengZhiZhanShi_Class skill_FengZhiZhanShi = new Skill_FengZhiZhanShi_Class ();
    Skill_XiaoRenLingDaoZhe_Class skill_XiaoRenLingDaoZhe_Class =new Skill_XiaoRenLingDaoZhe_Class ();

    public soldier_xiaoRenFengZhanShi_Class () {
        Name = "小人风战士";
        Description = "小人战士中的佼佼者，天生的战士！";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 33200;
        // 3000f/1000f evaluates to exactly 3 before it is assigned to AttCD.
        AttCD = 3000f/1000f;
        costGold_GuYong = 8466000;
        ziYuan = 1;
        costZiYuan_GuYong = 200;
        isBeGuYong = false;
        TeXing = skill_Wu;
        Skills[0] = skill_FengZhiZhanShi;
        Skills[1] = skill_XiaoRenLingDaoZhe_Class;
        QuanZhong = 15;
    }
}
