/// <summary>
/// Each call deals AddATK_LV × resource 3 × 0.08 bonus damage, truncated, with no roll.
/// </summary>
public class Skill_YanJian_Class : BaseSkillClass
{
	public Skill_YanJian_Class()
	{
		base.SkillName = "炎剑";
		base.SkillDescription = "攻击时附加额外(攻击力等级*烈焰量*0.08)点火焰伤害。";
		this.UnlockLV = 25;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		// Example: AddATK_LV 10 and a stock of 500 give 400; the product is formed in long before
		// the double multiply.
		long howMuch = (long)(who.AddATK_LV * (long)C_Date.Instance.ZiYuans[3] * 0.08);
		C_Client.change_Both(howMuch, where);
		C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("炎剑:") + "<color=#ff0000>" + howMuch.ToString() + "</color>");
	}
}
