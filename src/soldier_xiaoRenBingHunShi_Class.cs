/*
 * The constructor fills stats, GuYong costs and a single skill slot for one soldier type. Each
 * skill object is created anew for every instance by the field initializers.
 */
using UnityEngine;

public class soldier_xiaoRenBingHunShi_Class :BaseSoldierClass{
    Skill_Wu_Class skill_Wu = new Skill_Wu_Class ();
    Skill_BingHunFuLi_Class skill_BingHunFuLi = new Skill_BingHunFuLi_Class ();
    public soldier_xiaoRenBingHunShi_Class () {
        Name = "小人冰魂使";
        Description = "小人冰魂使的冰魂能吸收冰霜力量。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 26080;
        AttCD = 4600f/1000f;
        costGold_GuYong = 8867200;
        ziYuan = 2;
        costZiYuan_GuYong = 100;
        isBeGuYong = false;
        TeXing = skill_Wu;
        Skills[0] = skill_BingHunFuLi;
        QuanZhong = 15;
    }
}
