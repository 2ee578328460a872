/// <summary>
/// Adds a flat 500 attack to the soldier at slot where, but only when it is called while the
/// soldier's level is exactly 40.
/// </summary>
public class Skill_QianNengJiFa_Class : BaseSkillClass
{
	public Skill_QianNengJiFa_Class()
	{
		base.SkillName = "潜能激发";
		base.SkillDescription = "攻击力额外增加500。";
		this.UnlockLV = 40;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		if (who.LV == 40)
		{
			C_pan_Soldier.public_addATK(where, 500L);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("潜能激发:攻击力+500"));
		}
	}
}
