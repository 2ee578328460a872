/*
 * After an attack, rolls a chance and, on success, raises the soldier's attack through
 * C_pan_Soldier.public_addATK and shows a text. The chance grows with AddATK_LV, shrinks with
 * costAttCD_LV and is held between 15 and 50.
 */
using DG.Tweening;
using UnityEngine;

/// <summary> 夜魂 </summary>
public class Skill_YeHun_Class : BaseSkillClass
{
    public Skill_YeHun_Class()
    {
        this.SkillName = "夜魂";
        this.SkillDescription = "每次攻击后，有概率提升(等级*攻击力等级*70)点攻击力。升级攻击力等级可增加概率，升级攻击速度会降低概率（最低15%，最高50%）。";
        this.UnlockLV = 35;
    }
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // This is integer division. For example, AddATK_LV 50 and costAttCD_LV 0 give 5000/100 =
        // 50, while 10 and 10 give 1000/70 = 14, which is then raised to 15.
        int gaiLv = who.AddATK_LV * 100 / (who.AddATK_LV + who.costAttCD_LV + 50);
        gaiLv = gaiLv > 50 ? 50 : gaiLv;
        int finalGaiLv = gaiLv > 15 ? gaiLv : 15;
        // Range(1, 101) yields 1 to 100, so the roll succeeds with finalGaiLv × GaiLv_CanShu
        // percent.
        if (UnityEngine.Random.Range(1, 101) <= (finalGaiLv) * C_Date.Instance.GaiLv_CanShu)
        {
            // For example, LV 35 and AddATK_LV 10 give 35 × 10 × 70 = 24500.
            long howMuch = who.LV * who.AddATK_LV * 70;
            C_pan_Soldier.public_addATK(where, howMuch);
            C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("夜魂!攻击力+") + howMuch.ToString());
        }
    }
}
