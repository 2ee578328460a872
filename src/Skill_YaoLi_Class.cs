/// <summary>
/// Every 30 seconds deals ATK × AttCD × Skill_CanShu damage, capped at 9×10^18, and reschedules
/// itself. A spell-again roll can repeat the same amount after 0.1 seconds. When ifNewSkill is
/// false the loop repeats unconditionally. When it is true, the loop repeats only while the
/// soldier's fourth skill slot is still named 妖力, so swapping that skill out stops the chain.
/// </summary>
public class Skill_YaoLi_Class : BaseSkillClass
{
	public Skill_YaoLi_Class()
	{
		base.SkillName = "妖力";
		base.SkillDescription = "每30秒，造成(攻击力*攻击间隔)点伤害。";
		this.UnlockLV = 40;
	}

	public static void SkillEffect(BaseSoldierClass who, int where, bool ifNewSkill)
	{
		Timer.Wait(30.0, delegate
		{
			if (!ifNewSkill)
			{
				// ATK and AttCD are read at each tick, so changes since the last tick count; ATK
				// 1000, AttCD 2.5 and Skill_CanShu 1 give 2500.
				long howMuch = (long)(who.ATK * who.AttCD * (float)C_Date.Instance.Skill_CanShu);
				// A double too large for long can convert to a negative number, which the cap
				// replaces as well.
				if (howMuch > 9000000000000000000L || howMuch < 0L)
				{
					howMuch = 9000000000000000000L;
				}
				C_Client.change_Both(howMuch, where);
				C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("妖力:") + "<color=#ff0000>" + howMuch.ToString() + "</color>");
				Skill_YaoLi_Class.SkillEffect(who, where, false);
				if (UnityEngine.Random.Range(0, 100) + 100 < 100f * (float)C_Date.Instance.GaiLv_SpellAgain)
				{
					Timer.Wait(0.1, delegate
					{
						C_Client.show_SkillTxt(where, "再次施法！");
						// Reuses the amount already computed rather than reading ATK again.
						C_Client.change_Both(howMuch, where);
						C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("妖力:") + "<color=#ff0000>" + howMuch.ToString() + "</color>");
					});
					return;
				}
			}
			else if (who.Skills[3].SkillName == "妖力")
			{
				long howMuch = (long)(who.ATK * who.AttCD * (float)C_Date.Instance.Skill_CanShu);
				if (howMuch > 9000000000000000000L || howMuch < 0L)
				{
					howMuch = 9000000000000000000L;
				}
				C_Client.change_Both(howMuch, where);
				C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("妖力:") + "<color=#ff0000>" + howMuch.ToString() + "</color>");
				Skill_YaoLi_Class.SkillEffect(who, where, true);
				if (UnityEngine.Random.Range(0, 100) + 100 < 100f * (float)C_Date.Instance.GaiLv_SpellAgain)
				{
					Timer.Wait(0.1, delegate
					{
						C_Client.show_SkillTxt(where, "再次施法！");
						C_Client.change_Both(howMuch, where);
						C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("妖力:") + "<color=#ff0000>" + howMuch.ToString() + "</color>");
					});
				}
			}
		});
	}
}
