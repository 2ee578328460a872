/// <summary>
/// On a roll of 301 in 1000 (scaled by GaiLv_CanShu), deals Count² × AddATK_LV² bonus damage.
/// </summary>
public class Skill_TongJun_Class : BaseSkillClass
{
	public Skill_TongJun_Class()
	{
		base.SkillName = "统军";
		base.SkillDescription = "攻击时30%概率附加额外(你拥有的士兵数*士兵数*攻击力等级*攻击力等级)点伤害。";
		this.UnlockLV = 20;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		if (UnityEngine.Random.Range(0, 1000) <= 300f * (float)C_Date.Instance.GaiLv_CanShu)
		{
			// Example: 6 soldiers and AddATK_LV 10 give 36 × 100 = 3600; the first cast makes the
			// whole product long.
			long howMuch = (long)C_Date.Instance.Soldiers.Count * C_Date.Instance.Soldiers.Count * who.AddATK_LV * who.AddATK_LV;
			C_Client.change_Both(howMuch, where);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("统军:") + "<color=#ff0000>" + howMuch.ToString() + "</color>");
		}
	}
}
