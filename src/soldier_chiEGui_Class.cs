/// <summary> 赤恶鬼类 </summary>
public class soldier_chiEGui_Class : BaseSoldierClass
{
    /// <summary>
    /// Skill_Wu_Class fills TeXing, and Skill_ShiLiang_Class and Skill_BaoFu_Class fill Skills 0
    /// and 1.
    /// </summary>
    private Skill_Wu_Class skill_Wu = new Skill_Wu_Class();
    private Skill_ShiLiang_Class skill_ShiLiang = new Skill_ShiLiang_Class();
    private Skill_BaoFu_Class skill_BaoFu = new Skill_BaoFu_Class();

    /// <summary>
    /// Hiring takes 302385600 gold plus 700 of resource type 0. AddHowATK and the upgrade costs are
    /// not assigned here. The weight is 13.
    /// </summary>
    public soldier_chiEGui_Class()
    {
        this.Name = "赤恶鬼";
        this.Description = "赤恶鬼会为你工作，但你得付出点代价。";

        this.LV = 1;
        this.AddATK_LV = 1;
        this.costAttCD_LV = 1;

        this.ATK = 698000;
        this.AttCD = 5.3;

        this.costGold_GuYong = 302385600;

        this.ziYuan = 0;
        this.costZiYuan_GuYong = 700;

        this.isBeGuYong = false;

        this.TeXing = skill_Wu;
        this.Skills[0] = skill_ShiLiang;
        this.Skills[1] = skill_BaoFu;

        this.QuanZhong = 13;
    }

}
