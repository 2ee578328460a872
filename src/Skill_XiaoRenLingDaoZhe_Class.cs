/// <summary>
/// On a 10-in-1000 roll, not scaled by GaiLv_CanShu, makes every soldier whose name matches one of
/// three names attack once.
/// </summary>
public class Skill_XiaoRenLingDaoZhe_Class : BaseSkillClass
{
	public Skill_XiaoRenLingDaoZhe_Class()
	{
		base.SkillName = "小人领导者";
		base.SkillDescription = "攻击时，1%概率其他小人战士也跟着发动一次攻击。";
		this.UnlockLV = 35;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		if (UnityEngine.Random.Range(0, 1000) < 10)
		{
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("小人领导者:其他小人战士协同攻击！"));
			for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
			{
				// The negated inequalities act as equality checks, so a soldier matches when its
				// name equals any of the three; the caller is included if it matches.
				if (!(C_Date.Instance.Soldiers[i].Name != "小人冰魂使") || !(C_Date.Instance.Soldiers[i].Name != "小人火剑士") || !(C_Date.Instance.Soldiers[i].Name != "小人魔导士"))
				{
					C_Server.oneAttack(i);
				}
			}
		}
	}
}
