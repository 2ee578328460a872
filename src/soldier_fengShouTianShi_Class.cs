/// <summary> 丰收天使类 </summary>
public class soldier_fengShouTianShi_Class : BaseSoldierClass
{
    /// <summary>
    /// Skill_Wu_Class goes in TeXing and the other two go in Skills 0 and 1, so slots 2 and 3 stay
    /// null.
    /// </summary>
    private Skill_Wu_Class skill_Wu = new Skill_Wu_Class();
    private Skill_FengSheng_Class skill_FengSheng = new Skill_FengSheng_Class();
    private Skill_FengShou_Class skill_FengShou = new Skill_FengShou_Class();

    /// <summary>
    /// Hiring costs 15818140000 gold and 320 of resource type 5. No AddHowATK or upgrade cost is
    /// assigned. The weight is 16.
    /// </summary>
    public soldier_fengShouTianShi_Class()
    {
        this.Name = "丰收天使";
        this.Description = "万物丰收之天使。";

        this.LV = 1;
        this.AddATK_LV = 1;
        this.costAttCD_LV = 1;

        this.ATK = 4980000;
        this.AttCD = 4.0;

        this.costGold_GuYong = 15818140000;

        this.ziYuan = 5;
        this.costZiYuan_GuYong = 320;

        this.isBeGuYong = false;

        this.TeXing = skill_Wu;
        this.Skills[0] = skill_FengSheng;
        this.Skills[1] = skill_FengShou;

        this.QuanZhong = 16;
    }

}
