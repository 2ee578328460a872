/// <summary> 惩戒天使类 </summary>
public class soldier_chengJieTianShi_Class : BaseSoldierClass
{
    /// <summary>
    /// Only Skills[0] is filled, so slots 1 to 3 stay null.
    /// </summary>
    private Skill_Wu_Class skill_Wu = new Skill_Wu_Class();
    private Skill_ChengJie_Class skill_ChengJie = new Skill_ChengJie_Class();

    /// <summary>
    /// The hire costs are set, but AddHowATK and the four upgrade costs are not assigned here. The
    /// weight is 30.
    /// </summary>
    public soldier_chengJieTianShi_Class()
    {
        this.Name = "惩戒天使";
        this.Description = "神圣的力量与战士们同在。";

        this.LV = 1;
        this.AddATK_LV = 1;
        this.costAttCD_LV = 1;

        this.ATK = 73908000;
        this.AttCD = 4.1;

        this.costGold_GuYong = 475228440000;

        this.ziYuan = 5;
        this.costZiYuan_GuYong = 710;

        this.isBeGuYong = false;

        this.TeXing = skill_Wu;
        this.Skills[0] = skill_ChengJie;

        this.QuanZhong = 30;
    }

}
