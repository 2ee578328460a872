/// <summary>
/// The what argument picks the cross-upgrade: 1 shortens the attack interval by 1%, and 2 adds the
/// soldier's AddHowATK to its attack. Any other value does nothing.
/// </summary>
public class Skill_QuanNeng_Class : BaseSkillClass
{
	public Skill_QuanNeng_Class()
	{
		base.SkillName = "全能";
		base.SkillDescription = "升级攻击力时，同时也会使攻击速度得到提升。升级攻击速度亦然。";
		this.UnlockLV = 0;
	}

	public static void SkillEffect(BaseSoldierClass who, int where, int what)
	{
		if (what == 1)
		{
			if (who.AttCD > 0.02)
			{
				// Example: AttCD 1.23457 gives 0.0123457, truncated by theFourLittleNum to 0.0123.
				double howAttCD = Skill_QuanNeng_Class.theFourLittleNum(who.AttCD * 0.01);
				// Clamps at the 0.02 floor and reports only the part actually removed, so AttCD
				// 0.0201 drops by 0.0001.
				if (who.AttCD - howAttCD < 0.02)
				{
					howAttCD = who.AttCD - 0.02;
					who.AttCD = 0.02;
				}
				else
				{
					who.AttCD -= howAttCD;
				}
				C_pan_Soldier.showSoldierDate(where);
				C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("全能:攻击间隔-") + howAttCD.ToString());
				return;
			}
			// An interval already at or below 0.02 is set to exactly 0.02, with no message.
			who.AttCD = 0.02;
			return;
		}
		else if (what == 2)
		{
			long howATK = who.AddHowATK;
			C_pan_Soldier.public_addATK(where, howATK);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("全能:攻击力+") + howATK.ToString());
		}
	}

	/// <summary>
	/// Truncates toward zero at four decimals through an int cast.
	/// </summary>
	private static double theFourLittleNum(double anum)
	{
		return (int)(anum * 10000.0) * 0.0001;
	}
}
