/// <summary>
/// Every 13 seconds adds 1 + LV/2 to each of resources 0 through 5 and reschedules itself. A
/// spell-again roll can repeat the grant after 0.1 seconds.
/// </summary>
public class Skill_ShenZhiChuShi_Class : BaseSkillClass
{
	public Skill_ShenZhiChuShi_Class()
	{
		base.SkillName = "神之厨师";
		base.SkillDescription = "神之厨师，料理万物。每过13秒";
		this.UnlockLV = 150;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		Timer.Wait(13.0, delegate
		{
			// Integer division: LV 9 gives 1 + 4 = 5 of every resource.
			int howMuch = 1 + who.LV / 2;
			for (int i = 0; i < 6; i++)
			{
				C_pan_ZiYuan.changeZiYuan(i, howMuch);
			}
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("所有资源+") + howMuch.ToString());
			Skill_ShenZhiChuShi_Class.SkillEffect(who, where);
			if (UnityEngine.Random.Range(0, 100) + 100 < 100f * (float)C_Date.Instance.GaiLv_SpellAgain)
			{
				Timer.Wait(0.1, delegate
				{
					C_Client.show_SkillTxt(where, "再次施法！");
					for (int j = 0; j < 6; j++)
					{
						C_pan_ZiYuan.changeZiYuan(j, howMuch);
					}
					C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("所有资源+") + howMuch.ToString());
				});
			}
		});
	}
}
