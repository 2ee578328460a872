/// <summary>
/// When a soldier with this skill levels attack or attack interval, every other soldier with ziYuan
/// 3 gets the same upgrade through C_pan_Soldier. SkillEffect_WhenGuYong draws two random skill
/// ids, stores them in C_Date, saves them and applies them through C_JinHua. None of the three
/// entry points acts until C_SaveLoad.isLoadEnd is true.
/// </summary>
public class Skill_YanZhu_Class : BaseSkillClass
{
	public Skill_YanZhu_Class()
	{
		base.SkillName = "炎主";
		base.SkillDescription = "升级时，其他火焰系佣兵也跟着升级。";
		this.UnlockLV = 0;
	}

	public static void SkillEffect_ATKLvUp(BaseSoldierClass who, int where)
	{
		if (C_SaveLoad.isLoadEnd)
		{
			for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
			{
				// Excluding where keeps the soldier that leveled from being upgraded a second time
				// by its own skill.
				if (C_Date.Instance.Soldiers[i].ziYuan == 3 && i != where)
				{
					C_pan_Soldier.to_upATK(i);
				}
			}
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("炎主！"));
		}
	}

	public static void SkillEffect_AttCDLvUp(BaseSoldierClass who, int where)
	{
		if (C_SaveLoad.isLoadEnd)
		{
			for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
			{
				if (C_Date.Instance.Soldiers[i].ziYuan == 3 && i != where)
				{
					C_pan_Soldier.to_upAttCD(i);
				}
			}
			C_Client.show_SkillTxt(where, "炎主！");
		}
	}

	public static void SkillEffect_WhenGuYong(BaseSoldierClass who, int where)
	{
		if (C_SaveLoad.isLoadEnd)
		{
			for (int i = 0; i < 2; i++)
			{
				// Range(0,26) yields ids 0..25; ids 9 and 18 are redrawn, so each of the other 24
				// ids is equally likely.
				int skillID = UnityEngine.Random.Range(0, 26);
				if (skillID == 18 || skillID == 9)
				{
					do
					{
						skillID = UnityEngine.Random.Range(0, 26);
					}
					while (skillID == 18 || skillID == 9);
				}
				// The first pass fills slot 1 and the second fills slot 2; the draws are
				// independent, so both slots can get the same id.
				if (i == 0)
				{
					C_Date.Instance.whatSkill_YuanGuHuoNiao_1 = skillID;
				}
				else
				{
					C_Date.Instance.whatSkill_YuanGuHuoNiao_2 = skillID;
				}
				// Both keys are saved on every pass, so on the first pass slot 2 is saved with
				// whatever value it held before.
				SavePrefsManager.SetInt("whatSkill_YuanGuHuoNiao_1", (int)C_Date.Instance.whatSkill_YuanGuHuoNiao_1);
				SavePrefsManager.SetInt("whatSkill_YuanGuHuoNiao_2", (int)C_Date.Instance.whatSkill_YuanGuHuoNiao_2);
				C_JinHua.addNewSkill_YuanGuHuoNiao(i + 1, skillID, where);
			}
		}
	}
}
