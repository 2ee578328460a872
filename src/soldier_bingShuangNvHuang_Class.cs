/// <summary> 冰霜女皇类 </summary>
public class soldier_bingShuangNvHuang_Class : BaseSoldierClass
{
    /// <summary>
    /// Three skills fill Skills 0 to 2. Skill_YongDongZhiXin_Class in slot 2 acts only when LV is
    /// exactly 70, which matches its unlock level.
    /// </summary>
    private Skill_Wu_Class skill_Wu = new Skill_Wu_Class();
    private Skill_JiSuLengQue_Class skill_JiSuLengQue = new Skill_JiSuLengQue_Class();
    private Skill_BingFengShiJie_Class skill_BingFengShiJie = new Skill_BingFengShiJie_Class();
    private Skill_YongDongZhiXin_Class skill_YongDongZhiXin_Class = new Skill_YongDongZhiXin_Class();

    /// <summary>
    /// Only the hire costs are set here. AddHowATK and all four upgrade costs are left unassigned.
    /// The weight of 30 matches chengJieTianShi, chuanShuoJianWei and daFaShi.
    /// </summary>
    public soldier_bingShuangNvHuang_Class()
    {
        this.Name = "冰霜女皇";
        this.Description = "冰霜的主宰。";

        this.LV = 1;
        this.AddATK_LV = 1;
        this.costAttCD_LV = 1;

        this.ATK = 122880000;
        this.AttCD = 4.0;

        this.costGold_GuYong = 999014400000;

        this.ziYuan = 2;
        this.costZiYuan_GuYong = 3300;

        this.isBeGuYong = false;

        this.TeXing = skill_Wu;
        this.Skills[0] = skill_JiSuLengQue;
        this.Skills[1] = skill_BingFengShiJie;
        this.Skills[2] = skill_YongDongZhiXin_Class;

        this.QuanZhong = 30;
    }

}
