/// <summary> 初级士兵类 </summary>
public class soldier_chuJiShiBing_Class : BaseSoldierClass
{
    /// <summary>
    /// The same skill_JingYan instance is stored as both TeXing and Skills[0], so any change to it
    /// shows through both.
    /// </summary>
    private Skill_JingYan_Class skill_JingYan = new Skill_JingYan_Class();
    private Skill_ChuanShouJingYan_Class skill_ChuanShouJingYan = new Skill_ChuanShouJingYan_Class();

    /// <summary>
    /// Starts at ATK 5, costs 150 gold to hire and 75 gold for each upgrade, and every resource
    /// cost is 0. AddHowATK is not assigned here.
    /// </summary>
    public soldier_chuJiShiBing_Class()
    {
        this.Name = "初级士兵";
        this.Description = "初级士兵，慢慢成长，终会成为老年士兵...";

        this.LV = 1;
        this.AddATK_LV = 1;
        this.costAttCD_LV = 1;

        this.ATK = 5;
        this.AttCD = 4.3;

        this.costGold_GuYong = 150;
        this.costGold_AddATK = 75;
        this.costGold_costAttCD = 75;

        this.ziYuan = 6;
        this.costZiYuan_GuYong = 0;
        this.costZiYuan_AddATK = 0;
        this.costZiYuan_costAttCD = 0;

        this.isBeGuYong = false;


        this.TeXing = skill_JingYan;
        this.Skills[0] = skill_JingYan;
        this.Skills[1] = skill_ChuanShouJingYan;

        this.QuanZhong = 11;
    }

}
