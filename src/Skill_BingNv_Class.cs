/*
 * After each attack adds frost (resource 2) of 1 + LV/20 with integer division: level 45 gives 3.
 */
using UnityEngine;
public class Skill_BingNv_Class : BaseSkillClass
{
    public Skill_BingNv_Class()
    {
        SkillName = "冰女";
        SkillDescription = "冰女拥有纯粹体质，升级时不需要金币。同时，每次攻击后，获得(1+等级/20)冰霜。";
        UnlockLV = 0;
    }
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        int how = 1 + who.LV / 20;
        C_pan_ZiYuan.changeZiYuan(2, how);
    }
}
