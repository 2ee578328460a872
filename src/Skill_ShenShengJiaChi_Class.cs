/// <summary>
/// Every six seconds adds 10 + LV × AddATK_LV × 7 attack to each soldier in Soldiers, then
/// reschedules itself. A spell-again roll can apply the bonus again after 0.1 seconds. When
/// ifNewSkill is false the loop repeats unconditionally. When it is true, the loop repeats only
/// while the soldier's fourth skill slot still carries this skill's name, so replacing that skill
/// ends the chain at its next tick.
/// </summary>
public class Skill_ShenShengJiaChi_Class : BaseSkillClass
{
	public Skill_ShenShengJiaChi_Class()
	{
		base.SkillName = "神圣加持";
		base.SkillDescription = "感受神圣的庇护吧！每11秒，使所有士兵攻击力增加。(增加量=圣天使等级*圣天使攻击力等级*7)";
		this.UnlockLV = 0;
	}

	public static void SkillEffect(BaseSoldierClass who, int where, bool ifNewSkill)
	{
		Timer.Wait(6.0, delegate
		{
			if (!ifNewSkill)
			{
				// Example: LV 5 and AddATK_LV 4 give 10 + 5 × 4 × 7 = 150 per soldier.
				int howMuch = 10 + who.LV * who.AddATK_LV * 7;
				for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
				{
					C_pan_Soldier.public_addATK(i, howMuch);
				}
				C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("神圣加持:全军攻击力+") + howMuch.ToString());
				// Passes its own ifNewSkill value on, so a chain never switches mode.
				Skill_ShenShengJiaChi_Class.SkillEffect(who, where, false);
				if (UnityEngine.Random.Range(0, 100) + 100 < 100f * (float)C_Date.Instance.GaiLv_SpellAgain)
				{
					Timer.Wait(0.1, delegate
					{
						C_Client.show_SkillTxt(where, "再次施法！");
						for (int j = 0; j < C_Date.Instance.Soldiers.Count; j++)
						{
							C_pan_Soldier.public_addATK(j, howMuch);
						}
						C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("神圣加持:全军攻击力+") + howMuch.ToString());
					});
					// Only leaves the callback early, because the next tick is already scheduled.
					return;
				}
			}
			else if (who.Skills[3].SkillName == "神圣加持")
			{
				int howMuch = 10 + who.LV * who.AddATK_LV * 7;
				for (int j = 0; j < C_Date.Instance.Soldiers.Count; j++)
				{
					C_pan_Soldier.public_addATK(j, howMuch);
				}
				C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("神圣加持:全军攻击力+") + howMuch.ToString());
				Skill_ShenShengJiaChi_Class.SkillEffect(who, where, true);
				if (UnityEngine.Random.Range(0, 100) + 100 < 100f * (float)C_Date.Instance.GaiLv_SpellAgain)
				{
					Timer.Wait(0.1, delegate
					{
						C_Client.show_SkillTxt(where, "再次施法！");
						for (int j = 0; j < C_Date.Instance.Soldiers.Count; j++)
						{
							C_pan_Soldier.public_addATK(j, howMuch);
						}
						C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("神圣加持:全军攻击力+") + howMuch.ToString());
					});
				}
			}
		});
	}
}
