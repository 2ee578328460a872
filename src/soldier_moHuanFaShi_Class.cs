/*
 * The constructor fills the inherited stats, one skill slot and the GuYong costs for one soldier
 * type. The AddATK and costAttCD costs are left to the base class.
 */
using UnityEngine;

public class soldier_moHuanFaShi_Class :BaseSoldierClass{
    Skill_Wu_Class skill_Wu = new Skill_Wu_Class ();
    Skill_CongHui_Class skill_CongHui = new Skill_CongHui_Class ();

    public soldier_moHuanFaShi_Class () {
        Name = "魔幻法师";
        Description = "时之魔神崇拜者。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 100;
        AttCD = 3600f/1000f;
        costGold_GuYong = 3685;
        ziYuan = 0;
        costZiYuan_GuYong = 20;
        isBeGuYong = false;
        TeXing = skill_Wu;
        Skills[0] = skill_CongHui;
        QuanZhong = 13;
    }
}
