/// <summary>
/// Every 90 seconds calls C_pan_ZiYuan.toBuild(3), shown as a building upgrade, and reschedules
/// itself. The spell-again roll can repeat the build 0.1 seconds later.
/// </summary>
public class Skill_RongYanJianZao_Class : BaseSkillClass
{
	public Skill_RongYanJianZao_Class()
	{
		base.SkillName = "熔岩建造";
		base.SkillDescription = "每90秒，使烈焰之房等级+1。";
		this.UnlockLV = 45;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		Timer.Wait(90.0, delegate
		{
			C_pan_ZiYuan.toBuild(3);
			// Reschedules before the message and the roll, so the next wait is queued whatever
			// they do.
			Skill_RongYanJianZao_Class.SkillEffect(who, where);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("熔岩建造:升级了烈焰之房!"));
			if (UnityEngine.Random.Range(0, 100) + 100 < 100f * (float)C_Date.Instance.GaiLv_SpellAgain)
			{
				Timer.Wait(0.1, delegate
				{
					C_Client.show_SkillTxt(where, "再次施法！");
					C_pan_ZiYuan.toBuild(3);
					C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("熔岩建造:升级了烈焰之房!"));
				});
			}
		});
	}
}
