using System;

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
				double num = Skill_QuanNeng_Class.theFourLittleNum(who.AttCD * 0.01);
				if (who.AttCD - num < 0.02)
				{
					num = who.AttCD - 0.02;
					who.AttCD = 0.02;
				}
				else
				{
					who.AttCD -= num;
				}
				C_pan_Soldier.showSoldierDate(where);
				C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("全能:攻击间隔-", Array.Empty<object>()) + num.ToString());
				return;
			}
			who.AttCD = 0.02;
			return;
		}
		else if (what == 2)
		{
			long howATK = who.AddHowATK;
			C_pan_Soldier.public_addATK(where, howATK);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("全能:攻击力+", Array.Empty<object>()) + howATK.ToString());
		}
	}

	private static double theFourLittleNum(double anum)
	{
		return (double)((int)(anum * 10000.0)) * 0.0001;
	}
}
