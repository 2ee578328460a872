/// <summary>
/// On each call, takes bread (resource 0) equal to AddATK_LV × 5, but never more than the current
/// stock.
/// </summary>
public class Skill_ShiLiang_Class : BaseSkillClass
{
	public Skill_ShiLiang_Class()
	{
		base.SkillName = "食粮";
		base.SkillDescription = "赤恶鬼每攻击一次，消耗(等级*10)个面包。";
		this.UnlockLV = 0;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		// Example: AddATK_LV 3 asks for 15, so a stock of 12 loses all 12, while a stock of 40
		// loses 15.
		long howMuch = ((long)C_Date.Instance.ZiYuans[0] < who.AddATK_LV * 5) ? ((long)C_Date.Instance.ZiYuans[0]) : ((long)((CodeStage.AntiCheat.ObscuredTypes.ObscuredLong)(who.AddATK_LV * 5)));
		C_pan_ZiYuan.changeZiYuan(0, -1L * howMuch);
		C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("食粮:面包-") + howMuch.ToString());
	}
}
