/// <summary> 元传说之剑 </summary>
public class Skill_YuanChuanShuoZhiJian_Class : BaseSkillClass
{
    /// <summary>
    /// Sets only the name, the description and unlock level 75. This class declares no SkillEffect.
    /// </summary>
    public Skill_YuanChuanShuoZhiJian_Class()
    {
        this.SkillName = "元传说之剑";
        this.SkillDescription = "灭世危机来临时，传说剑卫在传说之剑中注入所有人的力量——这是最后的希望。";
        this.UnlockLV = 75;
    }
}
