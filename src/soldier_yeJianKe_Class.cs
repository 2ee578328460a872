/*
 * The constructor fills stats, GuYong costs and two skill slots for one soldier type, with
 * skill_Wu as TeXing.
 */
using UnityEngine;

public class soldier_yeJianKe_Class :BaseSoldierClass{
    Skill_Wu_Class skill_Wu = new Skill_Wu_Class ();
    Skill_LianZhan_Class skill_LianZhan = new Skill_LianZhan_Class ();
    Skill_YeHun_Class skill_YeHun =new Skill_YeHun_Class ();

    public soldier_yeJianKe_Class () {
        Name = "夜剑客";
        Description = "世界最强剑客。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 7770000;
        AttCD = 3200f/1000f;
        // 25036882500 exceeds the uint range, so both the literal and its product with 1 are
        // computed as long.
        costGold_GuYong = 25036882500 * 1;
        ziYuan = 4;
        costZiYuan_GuYong = 700;
        isBeGuYong = false;
        TeXing = skill_Wu;
        Skills[0] = skill_LianZhan;
        Skills[1] = skill_YeHun;
        QuanZhong = 30;
    }
}
