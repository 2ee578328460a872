using System;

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
		if (UnityEngine.Random.Range(0, 1000) <= 300f * (float)C_Date.Instance.GaiLv_CanShu)
		{
			long num = who.AddATK_LV * who.AddATK_LV * (long)C_Date.Instance.ZiYuans[5] * 10L;
			if (num > 9000000000000000000L || num < 0L)
			{
				num = 9000000000000000000L;
			}
			C_Client.change_Both(num, where);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("圣洁之力:", Array.Empty<object>()) + "<color=#ff0000>" + num.ToString() + "</color>");
		}
	}
}
