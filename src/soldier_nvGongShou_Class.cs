/*
 * The constructor fills stats and the GuYong gold cost for one soldier type, sets every ziYuan
 * cost to zero and places two skills, with skill_Wu as TeXing.
 */
using UnityEngine;

public class soldier_nvGongShou_Class :BaseSoldierClass{
    Skill_Wu_Class skill_Wu = new Skill_Wu_Class ();
    Skill_ZhunXinYiJi_Class skill_ZhunXinYiJi = new Skill_ZhunXinYiJi_Class ();
    Skill_WanMeiSheJi_Class skill_WanMeiSheJi_Class = new Skill_WanMeiSheJi_Class ();

    public soldier_nvGongShou_Class () {
        Name = "女弓手";
        Description = "迅捷的弓手，命中敌人弱点时将造成大量伤害。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 10;
        AttCD = 3500f/1000f;
        // costGold_AddATK and costGold_costAttCD are left at their base values; only the GuYong
        // gold cost is set.
        costGold_GuYong = 354;
        ziYuan = 6;
        costZiYuan_GuYong = 0;
        costZiYuan_AddATK = 0;
        costZiYuan_costAttCD = 0;
        isBeGuYong = false;
        TeXing = skill_Wu;
        Skills[0] = skill_ZhunXinYiJi;
        Skills[1] = skill_WanMeiSheJi_Class;
        QuanZhong = 11;
    }
}
