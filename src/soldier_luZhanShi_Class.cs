/*
 * The constructor fills the inherited stats and costs for one soldier type. It places two skills,
 * each a separate object made by this instance's field initializers.
 */
using UnityEngine;

public class soldier_luZhanShi_Class :BaseSoldierClass{
    Skill_Wu_Class skill_Wu = new Skill_Wu_Class ();
    Skill_CongHui_Class skill_CongHui =new Skill_CongHui_Class ();
    Skill_LuShenDeJiaoHui_Class skill_LuShenDeJiaoHui_Class =new Skill_LuShenDeJiaoHui_Class ();

    public soldier_luZhanShi_Class () {
        Name = "鹿战士";
        Description = "聪慧的鹿战士，靠脑子作战！";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 100;
        AttCD = 3600f/1000f;
        // 414214 * 1 / 100 is integer math: 4142.14 truncates to 4142.
        costGold_GuYong = 414214 * 1/100;
        ziYuan = 0;
        costZiYuan_GuYong = 20;
        isBeGuYong = false;
        TeXing = skill_Wu;
        Skills[0] = skill_CongHui;
        Skills[1] = skill_LuShenDeJiaoHui_Class;
        QuanZhong = 13;
    }
}
