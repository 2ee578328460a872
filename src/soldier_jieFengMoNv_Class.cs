/// <summary> 解封魔女类 </summary>
public class soldier_jieFengMoNv_Class : BaseSoldierClass
{
    /// <summary>
    /// Skill_Wu_Class fills TeXing, and Skill_MoPao_Class and Skill_MoFaTianMu_Class fill Skills 0
    /// and 1.
    /// </summary>
    private Skill_Wu_Class skill_Wu = new Skill_Wu_Class();
    private Skill_MoPao_Class skill_MoPao = new Skill_MoPao_Class();
    private Skill_MoFaTianMu_Class skill_MoFaTianMu = new Skill_MoFaTianMu_Class();

    /// <summary>
    /// AddHowATK is half the starting ATK (2 × 1798335000 = 3596670000). Both hire costs are 0, and
    /// each upgrade costs 25949974050000 gold or 4300 of resource type 4. The weight is 20.
    /// </summary>
    public soldier_jieFengMoNv_Class()
    {
        this.Name = "解封魔女";
        this.Description = "蕴藏着禁忌能量的魔女，大法师偶然间解除了她的封印。";

        this.LV = 1;
        this.AddATK_LV = 1;
        this.costAttCD_LV = 1;

        this.ATK = 3596670000;
        this.AttCD = 3.3;

        this.costGold_GuYong = 0;
        this.costGold_AddATK = 25949974050000;
        this.costGold_costAttCD = 25949974050000;

        this.ziYuan = 4;
        this.costZiYuan_GuYong = 0;
        this.costZiYuan_AddATK = 4300;
        this.costZiYuan_costAttCD = 4300;

        this.isBeGuYong = false;

        this.TeXing = skill_Wu;
        this.Skills[0] = skill_MoPao;
        this.Skills[1] = skill_MoFaTianMu;
        this.AddHowATK = 1798335000;

        this.QuanZhong = 20;
    }

}
