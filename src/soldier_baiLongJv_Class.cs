/// <summary> 白龙驹类 </summary>
public class soldier_baiLongJv_Class : BaseSoldierClass
{
    /// <summary>
    /// The skill objects belong to this instance. Skill_Wu_Class fills TeXing and the other two
    /// fill Skills 0 and 1.
    /// </summary>
    private Skill_Wu_Class skill_Wu = new Skill_Wu_Class();
    private Skill_LongWei_Class skill_LongWei_Class = new Skill_LongWei_Class();
    private Skill_LongZhiKangZheng_Class skill_LongZhiKangZheng_Class = new Skill_LongZhiKangZheng_Class();

    /// <summary>
    /// Starts at ATK 100 with AddHowATK 50, half the starting attack. Hire costs are 0, each
    /// upgrade costs 2416 gold or 10 of resource type 5, and the weight is 20.
    /// </summary>
    public soldier_baiLongJv_Class()
    {
        this.Name = "白龙驹";
        this.Description = "傲视万物的圣空龙化身。";

        this.LV = 1;
        this.AddATK_LV = 1;
        this.costAttCD_LV = 1;

        this.ATK = 100;
        this.AttCD = 3.0;

        this.costGold_GuYong = 0;
        this.costGold_AddATK = 2416;
        this.costGold_costAttCD = 2416;

        this.ziYuan = 5;
        this.costZiYuan_GuYong = 0;
        this.costZiYuan_AddATK = 10;
        this.costZiYuan_costAttCD = 10;

        this.isBeGuYong = false;

        this.TeXing = skill_Wu;
        this.Skills[0] = skill_LongWei_Class;
        this.Skills[1] = skill_LongZhiKangZheng_Class;
        this.AddHowATK = 50;

        this.QuanZhong = 20;
    }

}
