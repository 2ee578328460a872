/*
 * Sets up one soldier type. The constructor fills inherited stats, GuYong costs and one skill
 * slot, using skill objects that this instance's field initializers create.
 */
using UnityEngine;

public class soldier_jiRenZhe_Class :BaseSoldierClass{
    Skill_Wu_Class skill_Wu = new Skill_Wu_Class ();
    Skill_JiSu_Class skill_JiSu = new Skill_JiSu_Class ();

    public soldier_jiRenZhe_Class () {
        Name = "疾忍者";
        Description = "无尽追求，疾速之道。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 290000;
        // 2700f/1000f gives 2.7.
        AttCD = 2700f/1000f;
        costGold_GuYong = 189950000;
        ziYuan = 0;
        costZiYuan_GuYong = 400;
        isBeGuYong = false;
        TeXing = skill_Wu;
        Skills[0] = skill_JiSu;
        QuanZhong = 13;
    }
}
