/// <summary>
/// On a 2% roll, scaled by GaiLv_CanShu, consumes up to AddATK_LV × 20 of resource 3 and adds seven
/// times the amount consumed to the soldier's attack.
/// </summary>
public class Skill_ShiYan_Class : BaseSkillClass
{
	public Skill_ShiYan_Class()
	{
		base.SkillName = "噬炎";
		base.SkillDescription = "攻击时有2%概率吞噬烈焰，增强自己。(吞噬量:攻击力等级*20,增加攻击力=吞噬量*7)";
		this.UnlockLV = 25;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		if (UnityEngine.Random.Range(1, 101) <= 2f * (float)C_Date.Instance.GaiLv_CanShu)
		{
			// Takes the smaller of stock and cap: AddATK_LV 5 caps at 100, so a stock of 60 gives
			// 60 consumed and 420 attack; an empty stock gives 0.
			long howMuch = ((long)C_Date.Instance.ZiYuans[3] > who.AddATK_LV * 20) ? ((long)((CodeStage.AntiCheat.ObscuredTypes.ObscuredLong)(who.AddATK_LV * 20))) : ((long)C_Date.Instance.ZiYuans[3]);
			C_pan_ZiYuan.changeZiYuan(3, -1L * howMuch);
			C_pan_Soldier.public_addATK(where, howMuch * 7L);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("噬炎:吞噬了{0}点烈焰!", new object[]
			{
				howMuch.ToString()
			}));
		}
	}
}
