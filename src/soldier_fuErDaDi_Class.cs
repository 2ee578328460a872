/// <summary> 弗尔大帝 </summary>
public class soldier_fuErDaDi_Class : BaseSoldierClass
{
    /// <summary>
    /// Three skills fill Skills 0 to 2, and Skill_ZhanZhengZhiXin_Class in slot 1 sets the shared
    /// GaiLv_CanShu that the skill rolls read. TeXing is never assigned and stays null.
    /// </summary>
    private Skill_LiLiangJvJian_Class skill_LiLiangJvJian_Class = new Skill_LiLiangJvJian_Class();
    private Skill_ZhanZhengZhiXin_Class skill_ZhanZhengZhiXin_Class = new Skill_ZhanZhengZhiXin_Class();
    private Skill_TianXuanZhiRen skill_TianXuanZhiRen = new Skill_TianXuanZhiRen();

    /// <summary>
    /// ATK 5000000000 is beyond the int range and needs the long property, and AddHowATK is half of
    /// it, 2500000000. Both hire costs are 0, and each upgrade costs 39137500000000 gold or 8000 of
    /// resource.
    /// </summary>
    public soldier_fuErDaDi_Class()
    {
        this.Name = "弗尔大帝";
        this.Description = "人类的传奇，西方大陆的统治者，弗尔大帝。";

        this.LV = 1;
        this.AddATK_LV = 1;
        this.costAttCD_LV = 1;

        this.ATK = 5000000000;
        this.AttCD = 4.0;

        this.costGold_GuYong = 0;

        this.costGold_AddATK = 39137500000000;
        this.costGold_costAttCD = 39137500000000;

        this.ziYuan = 1;
        this.costZiYuan_GuYong = 0;
        this.costZiYuan_AddATK = 8000;
        this.costZiYuan_costAttCD = 8000;

        this.isBeGuYong = false;

        this.Skills[0] = skill_LiLiangJvJian_Class;
        this.Skills[1] = skill_ZhanZhengZhiXin_Class;
        this.Skills[2] = skill_TianXuanZhiRen;
        this.AddHowATK = 2500000000;

        this.QuanZhong = 20;
    }

}
