/*
 * The constructor fills the inherited stats, costs and one skill slot for one soldier type, with
 * skill_Wu as TeXing and skill_LueDuo in slot 0.
 */
using UnityEngine;

public class soldier_jingGuaiZhanShi_Class :BaseSoldierClass{
    Skill_Wu_Class skill_Wu = new Skill_Wu_Class ();
    Skill_LueDuo_Class skill_LueDuo = new Skill_LueDuo_Class ();

    public soldier_jingGuaiZhanShi_Class () {
        Name = "精怪战士";
        Description = "精怪战士十分喜欢从别人身上“借”些钱…";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 160;
        AttCD = 3400f/1000f;
        // 77250 * 1 / 10 is computed in integers and divides evenly to 7725.
        costGold_GuYong = 77250 * 1/10;
        ziYuan = 0;
        costZiYuan_GuYong = 30;
        costZiYuan_AddATK = 15;
        costZiYuan_costAttCD = 15;
        isBeGuYong = false;
        TeXing = skill_Wu;
        Skills[0] = skill_LueDuo;
        QuanZhong = 13;
    }
}
