/*
 * Defines the only soldier type in this set with isBeGuYong set to true and nonzero GuYong, AddATK
 * and costAttCD gold costs. skill_ChengZhangOne is both TeXing and slot 0.
 */
using UnityEngine;

public class soldier_xiaoYongZhe_Class :BaseSoldierClass{
    Skill_ChengZhangOne_Class skill_ChengZhangOne = new Skill_ChengZhangOne_Class ();
    Skill_ChengZhangTwo_Class skill_ChengZhangTwo = new Skill_ChengZhangTwo_Class ();

    public soldier_xiaoYongZhe_Class () {
        Name = "小勇者";
        Description = "这就是你呀！";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 1;
        AttCD = 4000f/1000f;
        AddHowATK = 1;
        // 3 * 10 is integer math giving 30.
        costGold_GuYong = 3 * 10;
        costGold_AddATK = 15;
        costGold_costAttCD = 15;
        ziYuan = 6;
        costZiYuan_GuYong = 0;
        costZiYuan_AddATK = 0;
        costZiYuan_costAttCD = 0;
        isBeGuYong = true;
        TeXing = skill_ChengZhangOne;
        Skills[0] = skill_ChengZhangOne;
        Skills[1] = skill_ChengZhangTwo;
        QuanZhong = 11;
    }
}
