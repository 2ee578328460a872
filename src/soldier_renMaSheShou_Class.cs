/*
 * The constructor fills stats, costs and one skill slot for one soldier type.
 */
using UnityEngine;

public class soldier_renMaSheShou_Class :BaseSoldierClass{
    Skill_Wu_Class skill_Wu = new Skill_Wu_Class ();
    Skill_JiDong_Class skill_JiDong =new Skill_JiDong_Class ();

    public soldier_renMaSheShou_Class () {
        Name = "人马射手";
        Description = "人马射手十分灵敏，能很快地找出敌人弱点。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 1900;
        AttCD = 3500f/1000f;
        costGold_GuYong = 171542;
        ziYuan = 0;
        costZiYuan_GuYong = 80;
        costZiYuan_AddATK = 40;
        costZiYuan_costAttCD = 40;
        isBeGuYong = false;
        // TeXing and Skills[0] point at the same skill_JiDong instance, so any state it holds is
        // shared between the two uses.
        TeXing = skill_JiDong;
        Skills[0] = skill_JiDong;
        QuanZhong = 13;
    }
}
