/// <summary>
/// Sets only a name, a description and an unlock level of 150; the class has no effect method.
/// </summary>
public class Skill_WanMeiSheJi_Class : BaseSkillClass
{
	public Skill_WanMeiSheJi_Class()
	{
		base.SkillName = "完美射击";
		base.SkillDescription = "准心一击的伤害增加(攻击力等级*攻击间隔等级)倍。女弓手的技艺已趋近完美，总能找到目标最精确的弱点。";
		this.UnlockLV = 150;
	}
}
