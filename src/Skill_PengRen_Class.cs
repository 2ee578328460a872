/// <summary>
/// Every ten seconds adds bread (resource 0) and reschedules itself; a spell-again roll can repeat
/// the grant 0.1 seconds later.
/// </summary>
public class Skill_PengRen_Class : BaseSkillClass
{
	public Skill_PengRen_Class()
	{
		base.SkillName = "烹饪";
		base.SkillDescription = "厨子战士偶尔会休息下，做点东西吃一吃。";
		this.UnlockLV = 0;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		Timer.Wait(10.0, delegate
		{
			// Grows one per three levels: LV 0–2 gives 1, LV 7 gives 3.
			int howMuch = 1 + who.LV / 3;
			C_pan_ZiYuan.changeZiYuan(0, howMuch);
			// Rescheduling inside the callback keeps the loop running with no stop condition.
			Skill_PengRen_Class.SkillEffect(who, where);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("烹饪:面包+") + howMuch.ToString());
			// Range(0,100)+100 spans 100..199, so at GaiLv_SpellAgain 1.5 rolls 100..149 pass, a
			// 50% chance; at 1 or below none pass.
			if (UnityEngine.Random.Range(0, 100) + 100 < 100f * (float)C_Date.Instance.GaiLv_SpellAgain)
			{
				Timer.Wait(0.1, delegate
				{
					C_Client.show_SkillTxt(where, "再次施法！");
					C_pan_ZiYuan.changeZiYuan(0, howMuch);
					C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("烹饪:面包+") + howMuch.ToString());
				});
			}
		});
	}
}
