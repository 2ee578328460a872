/// <summary> 冰之女儿类 </summary>
public class soldier_bingZhiNvEr_Class : BaseSoldierClass
{
    /// <summary>
    /// Only two skills are built, and TeXing is never assigned, so it keeps its null default.
    /// </summary>
    private Skill_BingNv_Class skill_BingNv = new Skill_BingNv_Class();
    private Skill_BingShe_Class skill_BingShe = new Skill_BingShe_Class();

    /// <summary>
    /// ATK and AddHowATK both start at 1 and every gold cost is 0. costZiYuan_AddATK is 20 while
    /// costZiYuan_costAttCD is 2000, a hundredfold gap.
    /// </summary>
    public soldier_bingZhiNvEr_Class()
    {
        this.Name = "冰之女儿";
        this.Description = "纯粹的冰霜体质，能源源不断地吹出冰花。";

        this.LV = 1;
        this.AddATK_LV = 1;
        this.costAttCD_LV = 1;

        this.ATK = 1;
        this.AttCD = 1.5;

        this.costGold_GuYong = 0;
        this.costGold_AddATK = 0;
        this.costGold_costAttCD = 0;

        this.ziYuan = 2;
        this.costZiYuan_GuYong = 0;
        this.costZiYuan_AddATK = 20;
        this.costZiYuan_costAttCD = 2000;

        this.isBeGuYong = false;


        this.Skills[0] = skill_BingNv;
        this.Skills[1] = skill_BingShe;
        this.AddHowATK = 1;

        this.QuanZhong = 20;
    }

}
