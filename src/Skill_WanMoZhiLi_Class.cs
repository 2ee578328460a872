/// <summary>
/// On a 3% roll, scaled by GaiLv_CanShu, deals bonus damage equal to the sum of every soldier's
/// ATK.
/// </summary>
public class Skill_WanMoZhiLi_Class : BaseSkillClass
{
	public Skill_WanMoZhiLi_Class()
	{
		base.SkillName = "万魔之力";
		base.SkillDescription = "攻击时有3%概率以全军攻击力进行攻击。吾万之力。";
		this.UnlockLV = 20;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		if (UnityEngine.Random.Range(1, 101) <= 3f * (float)C_Date.Instance.GaiLv_CanShu)
		{
			long howMuch = 0L;
			for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
			{
				howMuch += C_Date.Instance.Soldiers[i].ATK;
			}
			// A sum that wrapped past long's range turns negative, so a negative total is capped
			// the same way as one above 9×10^18.
			if (howMuch > 9000000000000000000L || howMuch < 0L)
			{
				howMuch = 9000000000000000000L;
			}
			C_Client.change_Both(howMuch, where);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("万魔之力:") + "<color=#ff0000>" + howMuch.ToString() + "</color>");
		}
	}
}
