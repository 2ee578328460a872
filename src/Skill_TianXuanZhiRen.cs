/*
 * On a 15-in-100000 roll (0.015%, scaled by GaiLv_CanShu), grants a random item through
 * C_ShengQi.getAShengQi and increments the stored counter. The first five grants need only that
 * roll; later ones need a second roll as well.
 */
using CodeStage.AntiCheat.ObscuredTypes;

public class Skill_TianXuanZhiRen : BaseSkillClass
{
	public Skill_TianXuanZhiRen()
	{
		base.SkillName = "天选之人";
		base.SkillDescription = "攻击时0.015%概率永久获得一件随机圣器。是为神赐。";
		this.UnlockLV = 25;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		if (UnityEngine.Random.Range(1, 100001) <= 15f * (float)C_Date.Instance.GaiLv_CanShu)
		{
			if ((int)C_Date.Instance.howTianXuanZhiRenGetSQ < 5)
			{
				C_Date.Instance.howTianXuanZhiRenGetSQ += 1;
				C_ShengQi.getAShengQi();
				C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("天选之人!"));
				return;
			}
			// Range(101,10101) yields the 10000 values 101..10100, and only 101..110 pass: 10 in
			// 10000, which cuts the overall chance by a factor of 1000.
			if (UnityEngine.Random.Range(101, 10101) <= 110)
			{
				C_Date.Instance.howTianXuanZhiRenGetSQ += 1;
				C_ShengQi.getAShengQi();
				C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("天选之人!"));
			}
		}
	}
}
