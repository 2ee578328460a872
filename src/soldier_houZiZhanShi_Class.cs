/// <summary> 猴子战士类 </summary>
public class soldier_houZiZhanShi_Class : BaseSoldierClass
{
    /// <summary>
    /// One skill fills Skills[0], so slots 1 to 3 stay null.
    /// </summary>
    private Skill_Wu_Class skill_Wu = new Skill_Wu_Class();
    private Skill_LiangGenXiangJiao_Class skill_LiangGenXiangJiao = new Skill_LiangGenXiangJiao_Class();

    /// <summary>
    /// Hiring costs 4681 gold and 20 of resource type 0. The resource upgrade costs are 10 each,
    /// while the gold upgrade costs and AddHowATK are not assigned here.
    /// </summary>
    public soldier_houZiZhanShi_Class()
    {
        this.Name = "猴子战士";
        this.Description = "手上拿的是两把香蕉匕首，还是就是普通的香蕉呢？…";

        this.LV = 1;
        this.AddATK_LV = 1;
        this.costAttCD_LV = 1;

        this.ATK = 113;
        this.AttCD = 3.4;

        this.costGold_GuYong = 4681;

        this.ziYuan = 0;
        this.costZiYuan_GuYong = 20;
        this.costZiYuan_AddATK = 10;
        this.costZiYuan_costAttCD = 10;

        this.isBeGuYong = false;

        this.TeXing = skill_Wu;
        this.Skills[0] = skill_LiangGenXiangJiao;

        this.QuanZhong = 13;
    }

}
