/// <summary> 传说剑卫类 </summary>
public class soldier_chuanShuoJianWei_Class : BaseSoldierClass
{
    /// <summary>
    /// Slot 2 holds Skill_YuanChuanShuoZhiJian_Class, which declares no SkillEffect of its own and
    /// unlocks at level 75.
    /// </summary>
    private Skill_Wu_Class skill_Wu = new Skill_Wu_Class();
    private Skill_QuanNeng_Class skill_QuanNeng = new Skill_QuanNeng_Class();
    private Skill_ChuanShuoZhiJian_Class skill_ChuanShuoZhiJian = new Skill_ChuanShuoZhiJian_Class();
    private Skill_YuanChuanShuoZhiJian_Class skill_YuanChuanShuoZhiJian_Class = new Skill_YuanChuanShuoZhiJian_Class();

    /// <summary>
    /// Hiring costs 969195450000 gold and 5000 of resource type 1. AddHowATK and the upgrade costs
    /// are not assigned here, so those properties keep their defaults.
    /// </summary>
    public soldier_chuanShuoJianWei_Class()
    {
        this.Name = "传说剑卫";
        this.Description = "传说中保护了整个大陆的剑卫。";

        this.LV = 1;
        this.AddATK_LV = 1;
        this.costAttCD_LV = 1;

        this.ATK = 133590000;
        this.AttCD = 3.5;

        this.costGold_GuYong = 969195450000;

        this.ziYuan = 1;
        this.costZiYuan_GuYong = 5000;

        this.isBeGuYong = false;

        this.TeXing = skill_Wu;
        this.Skills[0] = skill_QuanNeng;
        this.Skills[1] = skill_ChuanShuoZhiJian;
        this.Skills[2] = skill_YuanChuanShuoZhiJian_Class;

        this.QuanZhong = 30;
    }

}
