/// <summary>
/// Registers the skill in commonSkills only when called at exactly level 10.
/// SkillEffect_commonSkill then gives the first soldier named 圣天使 30% of another soldier's
/// AddHowATK.
/// </summary>
public class Skill_WanZhu_Class : BaseSkillClass
{
	public Skill_WanZhu_Class()
	{
		base.SkillName = "万主";
		base.SkillDescription = "万物啊，请赐予我力量！当其他士兵升级攻击力时，圣天使也会获得该升级攻击力的30%。";
		this.UnlockLV = 10;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		if (who.LV == 10)
		{
			C_Date.Instance.commonSkills.Add("万主");
		}
	}

	public static void SkillEffect_commonSkill(BaseSoldierClass who, int where)
	{
		// A soldier with that name never feeds itself.
		if (!(who.Name == "圣天使"))
		{
			for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
			{
				if (C_Date.Instance.Soldiers[i].Name == "圣天使")
				{
					// Truncated: AddHowATK 95 gives 28.
					long add = (long)(who.AddHowATK * 0.3);
					C_pan_Soldier.public_addATK(i, add);
					break;
				}
			}
		}
	}
}
