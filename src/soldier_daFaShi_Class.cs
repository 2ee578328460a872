/// <summary> 大法师类 </summary>
public class soldier_daFaShi_Class : BaseSoldierClass
{
    /// <summary>
    /// Slot 2 gets Skill_ZhongJiAoYi_Class, whose damage reads resource indexes 2 to 4 and the cube
    /// of Skill_CanShu.
    /// </summary>
    private Skill_Wu_Class skill_Wu = new Skill_Wu_Class();
    private Skill_DaMoBao_Class skill_DaMoBao = new Skill_DaMoBao_Class();
    private Skill_MoFaLingYu_Class skill_MoFaLingYu = new Skill_MoFaLingYu_Class();
    private Skill_ZhongJiAoYi_Class skill_ZhongJiAoYi_Class = new Skill_ZhongJiAoYi_Class();

    /// <summary>
    /// Uses resource type 4 with a resource hire cost of 1300. AddHowATK and the upgrade costs are
    /// left unassigned, and the weight is 30.
    /// </summary>
    public soldier_daFaShi_Class()
    {
        this.Name = "大法师";
        this.Description = "手持古老而神秘的法杖，拥有无比强大的魔法力量。";

        this.LV = 1;
        this.AddATK_LV = 1;
        this.costAttCD_LV = 1;

        this.ATK = 117770000;
        this.AttCD = 4.3;

        this.costGold_GuYong = 854421350000;

        this.ziYuan = 4;
        this.costZiYuan_GuYong = 1300;

        this.isBeGuYong = false;

        this.TeXing = skill_Wu;
        this.Skills[0] = skill_DaMoBao;
        this.Skills[1] = skill_MoFaLingYu;
        this.Skills[2] = skill_ZhongJiAoYi_Class;

        this.QuanZhong = 30;
    }

}
