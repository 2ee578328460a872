/// <summary> 厨子战士类 </summary>
public class soldier_chuZiZhanShi_Class : BaseSoldierClass
{
    /// <summary>
    /// skill_PengRen is stored as both TeXing and Skills[0], so the two refer to one object.
    /// </summary>
    private Skill_PengRen_Class skill_PengRen = new Skill_PengRen_Class();
    private Skill_ShenZhiChuShi_Class skill_ShenZhiChuShi = new Skill_ShenZhiChuShi_Class();

    /// <summary>
    /// Costs and weight are the same as soldier_chuJiShiBing_Class, but AttCD is 4.5 instead of
    /// 4.3. Resource type 6 has every resource cost at 0, and AddHowATK is not assigned.
    /// </summary>
    public soldier_chuZiZhanShi_Class()
    {
        this.Name = "厨子战士";
        this.Description = "平时是厨师，一旦发生了战争就变身为战士。";

        this.LV = 1;
        this.AddATK_LV = 1;
        this.costAttCD_LV = 1;

        this.ATK = 5;
        this.AttCD = 4.5;

        this.costGold_GuYong = 150;
        this.costGold_AddATK = 75;
        this.costGold_costAttCD = 75;

        this.ziYuan = 6;
        this.costZiYuan_GuYong = 0;
        this.costZiYuan_AddATK = 0;
        this.costZiYuan_costAttCD = 0;

        this.isBeGuYong = false;


        this.TeXing = skill_PengRen;
        this.Skills[0] = skill_PengRen;
        this.Skills[1] = skill_ShenZhiChuShi;

        this.QuanZhong = 11;
    }

}
