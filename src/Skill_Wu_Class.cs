/// <summary>
/// Sets only a name and a description reading none; it sets no UnlockLV and has no effect method.
/// </summary>
public class Skill_Wu_Class : BaseSkillClass
{
	public Skill_Wu_Class()
	{
		base.SkillName = "特性";
		base.SkillDescription = "无。";
	}
}
