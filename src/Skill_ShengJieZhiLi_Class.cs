/// <summary>
/// On a roll, deals AddATK_LV² × resource 5 × 10 bonus damage through C_Client.change_Both and
/// shows it in red.
/// </summary>
public class Skill_ShengJieZhiLi_Class : BaseSkillClass
{
	public Skill_ShengJieZhiLi_Class()
	{
		base.SkillName = "圣洁之力";
		base.SkillDescription = "攻击时30%概率附加额外(攻击力等级*攻击力等级*神圣量*10)点伤害。";
		this.UnlockLV = 30;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		// Range(0,1000) yields 0..999, so at GaiLv_CanShu 1 the rolls 0..300 pass: 301 of 1000.
		if (UnityEngine.Random.Range(0, 1000) <= 300f * (float)C_Date.Instance.GaiLv_CanShu)
		{
			long howMuch = who.AddATK_LV * who.AddATK_LV * (long)C_Date.Instance.ZiYuans[5] * 10L;
			// A negative product is treated as wrapped, so it is capped at 9×10^18 the same way as
			// a too-large one.
			if (howMuch > 9000000000000000000L || howMuch < 0L)
			{
				howMuch = 9000000000000000000L;
			}
			C_Client.change_Both(howMuch, where);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("圣洁之力:") + "<color=#ff0000>" + howMuch.ToString() + "</color>");
		}
	}
}
