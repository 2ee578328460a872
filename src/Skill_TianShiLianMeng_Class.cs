/// <summary>
/// SkillEffect registers the skill in commonSkills only when called at exactly level 15.
/// SkillEffect_LVUp raises every soldier with ziYuan 5 by 1% of its attack. SkillEffect_commonSkill
/// gives such a soldier a 20% chance of bonus damage equal to resource 5 × 5.
/// </summary>
public class Skill_TianShiLianMeng_Class : BaseSkillClass
{
	public Skill_TianShiLianMeng_Class()
	{
		base.SkillName = "天使联盟";
		base.SkillDescription = "神圣系士兵攻击时，20%概率附加(神圣量*5)点额外伤害。同时，圣天使升级时，所有神圣系士兵攻击力+1%。";
		this.UnlockLV = 15;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		if (who.LV == 15)
		{
			C_Date.Instance.commonSkills.Add("天使联盟");
		}
	}

	public static void SkillEffect_LVUp(BaseSoldierClass who, int where)
	{
		for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
		{
			if (C_Date.Instance.Soldiers[i].ziYuan == 5)
			{
				// Truncated: ATK 250 gives 2, and any ATK below 100 gives 0.
				long add = (long)(C_Date.Instance.Soldiers[i].ATK * 0.01);
				C_pan_Soldier.public_addATK(i, add);
			}
		}
	}

	public static void SkillEffect_commonSkill(BaseSoldierClass who, int where)
	{
		if (who.ziYuan == 5 && UnityEngine.Random.Range(1, 101) <= 20)
		{
			long howMuch = (long)C_Date.Instance.ZiYuans[5] * 5L;
			C_Client.change_Both(howMuch);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("天使联盟:") + "<color=#ff0000>" + howMuch.ToString() + "</color>");
		}
	}
}
