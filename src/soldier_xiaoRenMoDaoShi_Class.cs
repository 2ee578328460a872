/*
 * The constructor fills stats, GuYong costs and two skill slots for one soldier type.
 * skill_LianJin and skill_MoChuang take slots 0 and 1, with skill_Wu as TeXing.
 */
using UnityEngine;

public class soldier_xiaoRenMoDaoShi_Class :BaseSoldierClass{
    Skill_Wu_Class skill_Wu = new Skill_Wu_Class ();
    Skill_LianJin_Class skill_LianJin = new Skill_LianJin_Class ();
    Skill_MoChuang_Class skill_MoChuang = new Skill_MoChuang_Class ();

    public soldier_xiaoRenMoDaoShi_Class () {
        Name = "小人魔导士";
        Description = "小人魔导士热衷于用魔法炼金，与创造资源。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 28080;
        // 4500f/1000f evaluates to 4.5.
        AttCD = 4500f/1000f;
        costGold_GuYong = 9547200;
        ziYuan = 4;
        costZiYuan_GuYong = 80;
        isBeGuYong = false;
        TeXing = skill_Wu;
        Skills[0] = skill_LianJin;
        Skills[1] = skill_MoChuang;
        QuanZhong = 15;
    }
}
