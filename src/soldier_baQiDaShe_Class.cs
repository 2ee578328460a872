/// <summary> 八岐大蛇类 </summary>
public class soldier_baQiDaShe_Class : BaseSoldierClass
{
    /// <summary>
    /// Each soldier builds its own skill instances. The constructor puts them in TeXing and Skills
    /// slots 0 and 1, and slots 2 and 3 stay null.
    /// </summary>
    private Skill_Wu_Class skill_Wu = new Skill_Wu_Class();
    private Skill_BaQi_Class skill_BaQi = new Skill_BaQi_Class();
    private Skill_KuangBaoJueXing_Class skill_KuangBaoJueXing_Class = new Skill_KuangBaoJueXing_Class();

    /// <summary>
    /// At level 1, AddHowATK is exactly half the starting ATK (2 × 998335000 = 1996670000). Both
    /// hire costs are 0, and the two upgrade costs are equal in gold and equal in resource.
    /// </summary>
    public soldier_baQiDaShe_Class()
    {
        this.Name = "八岐大蛇";
        this.Description = "远古凶兽，只有传说剑卫才能将其制服。";

        this.LV = 1;
        this.AddATK_LV = 1;
        this.costAttCD_LV = 1;

        this.ATK = 1996670000;
        this.AttCD = 5.0;

        this.costGold_GuYong = 0;
        this.costGold_AddATK = 9687842840000;
        this.costGold_costAttCD = 9687842840000;

        this.ziYuan = 0;
        this.costZiYuan_GuYong = 0;
        this.costZiYuan_AddATK = 6000;
        this.costZiYuan_costAttCD = 6000;

        this.isBeGuYong = false;

        this.TeXing = skill_Wu;
        this.Skills[0] = this.skill_BaQi;
        this.Skills[1] = skill_KuangBaoJueXing_Class;
        this.AddHowATK = 998335000;

        this.QuanZhong = 20;
    }

}
