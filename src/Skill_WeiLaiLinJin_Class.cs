/// <summary>
/// Every 30 seconds makes each soldier attack once and has each building slot 0..5 whose level is
/// above zero produce. A spell-again roll can repeat both after 0.1 seconds.
/// </summary>
public class Skill_WeiLaiLinJin_Class : BaseSkillClass
{
	public Skill_WeiLaiLinJin_Class()
	{
		base.SkillName = "未来临今";
		base.SkillDescription = "未来的景象啊，提前来临吧！每30秒，使所有士兵攻击一次。同时，所有资源建筑收获一次。";
		this.UnlockLV = 30;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		Timer.Wait(30.0, delegate
		{
			// Reschedules first, so the next tick is already queued before the attacks and
			// production below run.
			Skill_WeiLaiLinJin_Class.SkillEffect(who, where);
			for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
			{
				C_Server.oneAttack(i);
				C_Client.show_SkillTxt(i, LanguageUtils.GetTranslation("未来临今:攻击一次"));
			}
			for (int j = 0; j < 6; j++)
			{
				// Slots at level 0 are skipped; the level itself goes to toProduceZiYuan as its
				// second argument.
				if ((int)C_Date.Instance.Buildings[j] > 0)
				{
					C_pan_ZiYuan.toProduceZiYuan(j, (int)C_Date.Instance.Buildings[j]);
				}
			}
			// Passes only when GaiLv_SpellAgain exceeds 1.
			if (UnityEngine.Random.Range(0, 100) + 100 < 100f * (float)C_Date.Instance.GaiLv_SpellAgain)
			{
				Timer.Wait(0.1, delegate
				{
					C_Client.show_SkillTxt(where, "再次施法！");
					for (int k = 0; k < C_Date.Instance.Soldiers.Count; k++)
					{
						C_Server.oneAttack(k);
						C_Client.show_SkillTxt(k, LanguageUtils.GetTranslation("未来临今:攻击一次"));
					}
					for (int l = 0; l < 6; l++)
					{
						if ((int)C_Date.Instance.Buildings[l] > 0)
						{
							C_pan_ZiYuan.toProduceZiYuan(l, (int)C_Date.Instance.Buildings[l]);
						}
					}
				});
			}
		});
	}
}
