/// <summary>
/// On a 5% roll, adds 1% of the soldier's ATK to its attack and lengthens AttCD by 1%, truncated to
/// four decimals.
/// </summary>
public class Skill_TunYue_Class : BaseSkillClass
{
	public Skill_TunYue_Class()
	{
		base.SkillName = "吞月";
		base.SkillDescription = "攻击时有5%概率增加1%攻击力，但攻击间隔也增加1%。唔，月亮挺好吃，但吃后有点长胖了...";
		this.UnlockLV = 25;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		if (UnityEngine.Random.Range(1, 101) <= 5f * (float)C_Date.Instance.GaiLv_CanShu)
		{
			// Both amounts are computed before either change is applied.
			long howATK = (long)(who.ATK * 0.01);
			double howAttCD = Skill_TunYue_Class.theFourLittleNum(who.AttCD * 0.01);
			// Example: AttCD 0.5 grows by 0.005 to 0.505; below 0.01 the truncated step is 0 and
			// the interval stays put.
			who.AttCD += howAttCD;
			C_pan_Soldier.public_addATK(where, howATK);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("吞月！"));
		}
	}

	private static double theFourLittleNum(double anum)
	{
		return (int)(anum * 10000.0) * 0.0001;
	}
}
