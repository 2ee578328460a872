/// <summary>
/// Adds gold equal to 75% of the soldier's ATK, truncated, and shows the amount; ATK 1001 gives
/// 750.
/// </summary>
public class Skill_PangDa_Class : BaseSkillClass
{
	public Skill_PangDa_Class()
	{
		base.SkillName = "庞大";
		base.SkillDescription = "造成的伤害额外获得50%金币。";
		this.UnlockLV = 0;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		long howMuch = (long)(who.ATK * 0.75);
		C_Client.add_Gold(howMuch);
		C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("庞大:额外金币+") + howMuch.ToString());
	}
}
