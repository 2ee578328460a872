/// <summary>
/// SkillEffect registers the skill's name in the shared commonSkills list. SkillEffect_commonSkill
/// then adds how to the attack of the first soldier named 蓝幼龙.
/// </summary>
public class Skill_ShiNeng_Class : BaseSkillClass
{
	public Skill_ShiNeng_Class()
	{
		base.SkillName = "食能";
		base.SkillDescription = "每当建筑生产资源时，蓝幼龙获得等额的攻击力。";
		this.UnlockLV = 0;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		// Each call appends another entry; duplicates are not filtered here.
		C_Date.Instance.commonSkills.Add("食能");
	}

	public static void SkillEffect_commonSkill(int whichZiYuan, long how)
	{
		for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
		{
			if (C_Date.Instance.Soldiers[i].Name == "蓝幼龙")
			{
				long add = how;
				C_pan_Soldier.public_addATK(i, add);
				C_Client.show_SkillTxt(i, LanguageUtils.GetTranslation("食能:攻击力+") + add.ToString());
				// Only the first matching soldier gains; with no match, nothing happens.
				break;
			}
		}
	}
}
