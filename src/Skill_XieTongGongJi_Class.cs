/// <summary>
/// Registers the skill in commonSkills only when called at exactly level 20.
/// SkillEffect_commonSkill then gives a 12-in-1000 chance, scaled by GaiLv_CanShu, that the first
/// soldier named 蓝幼龙 attacks once.
/// </summary>
public class Skill_XieTongGongJi_Class : BaseSkillClass
{
	public Skill_XieTongGongJi_Class()
	{
		base.SkillName = "协同攻击";
		base.SkillDescription = "其他佣兵攻击时，1.2%概率蓝幼龙跟随着发动一次攻击。";
		this.UnlockLV = 20;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		if (who.LV == 20)
		{
			C_Date.Instance.commonSkills.Add("协同攻击");
		}
	}

	public static void SkillEffect_commonSkill(BaseSoldierClass who, int where)
	{
		// The roll is drawn first, so a random value is used even when the attacker is 蓝幼龙 itself
		// and the call then does nothing.
		if (UnityEngine.Random.Range(1, 1001) <= 12f * (float)C_Date.Instance.GaiLv_CanShu && !(who.Name == "蓝幼龙"))
		{
			for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
			{
				if (C_Date.Instance.Soldiers[i].Name == "蓝幼龙")
				{
					C_Server.oneAttack(i);
					C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("蓝幼龙发动协同攻击！"));
					break;
				}
			}
		}
	}
}
