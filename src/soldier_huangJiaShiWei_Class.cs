/// <summary> 皇家侍卫类 </summary>
public class soldier_huangJiaShiWei_Class : BaseSoldierClass
{
    /// <summary>
    /// skill_ZhongZhuang is the same object in TeXing and Skills[0]. Each call of its effect adds
    /// AddATK_LV² × LV to ATK.
    /// </summary>
    private Skill_ZhongZhuang_Class skill_ZhongZhuang = new Skill_ZhongZhuang_Class();
    private Skill_DingTouChui_Class skill_DingTouChui = new Skill_DingTouChui_Class();

    /// <summary>
    /// AttCD 6.7 is the longest starting interval of the soldiers here, paired with ATK 3200. The
    /// gold upgrade costs and AddHowATK are not assigned.
    /// </summary>
    public soldier_huangJiaShiWei_Class()
    {
        this.Name = "皇家侍卫";
        this.Description = "十分笨重，但攻击力惊人。";

        this.LV = 1;
        this.AddATK_LV = 1;
        this.costAttCD_LV = 1;

        this.ATK = 3200;
        this.AttCD = 6.7;

        this.costGold_GuYong = 168533;

        this.ziYuan = 1;
        this.costZiYuan_GuYong = 20;
        this.costZiYuan_AddATK = 10;
        this.costZiYuan_costAttCD = 10;

        this.isBeGuYong = false;

        this.TeXing = skill_ZhongZhuang;
        this.Skills[0] = skill_ZhongZhuang;
        this.Skills[1] = skill_DingTouChui;

        this.QuanZhong = 13;
    }

}
