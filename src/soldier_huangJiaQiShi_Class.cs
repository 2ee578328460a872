/// <summary> 皇家骑士类 </summary>
public class soldier_huangJiaQiShi_Class : BaseSoldierClass
{
    /// <summary>
    /// Skill_Wu_Class fills TeXing, and the two others fill Skills 0 and 1.
    /// </summary>
    private Skill_Wu_Class skill_Wu = new Skill_Wu_Class();
    private Skill_TongJun_Class skill_TongJun = new Skill_TongJun_Class();
    private Skill_ChongFeng_Class skill_ChongFeng = new Skill_ChongFeng_Class();

    /// <summary>
    /// Hiring costs 432900 gold and 50 of resource type 1. Each upgrade takes 25 of resource, while
    /// the gold upgrade costs and AddHowATK are left unassigned. The weight is 13.
    /// </summary>
    public soldier_huangJiaQiShi_Class()
    {
        this.Name = "皇家骑士";
        this.Description = "战友、速度，就是皇家骑士的一切。";

        this.LV = 1;
        this.AddATK_LV = 1;
        this.costAttCD_LV = 1;

        this.ATK = 2700;
        this.AttCD = 3.3;

        this.costGold_GuYong = 432900;

        this.ziYuan = 1;
        this.costZiYuan_GuYong = 50;
        this.costZiYuan_AddATK = 25;
        this.costZiYuan_costAttCD = 25;

        this.isBeGuYong = false;

        this.TeXing = skill_Wu;
        this.Skills[0] = skill_TongJun;
        this.Skills[1] = skill_ChongFeng;

        this.QuanZhong = 13;
    }

}
