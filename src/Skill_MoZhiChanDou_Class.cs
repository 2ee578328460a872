/*
 * Fires a burst of ten rapid attacks, either on a chance roll when the soldier attacks or
 * automatically after 75 quiet seconds. SkillEffect starts a one-second tick that reschedules
 * itself and counts down two shared static counters. SkillEffect_Attack rolls the chance. Both
 * paths reset the counters and hand off to MoZhiChanDou, which chains its own calls through
 * Timer.Wait.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class Skill_MoZhiChanDou_Class : BaseSkillClass
{
	public Skill_MoZhiChanDou_Class()
	{
		base.SkillName = "魔之颤抖";
		base.SkillDescription = "万之恶魔有时会刹那间失去神圣的感化，恢复万魔本性。此时攻击速度达到极限，持续0.2秒。(攻击时10%概率触发，有30秒时间冷却。每75秒没触发过的话，必定触发)";
		this.UnlockLV = 0;
	}

	public static void SkillEffect(BaseSoldierClass who, int where)
	{
		Timer.Wait(1.0, delegate
		{
			Skill_MoZhiChanDou_Class.EffectCD--;
			Skill_MoZhiChanDou_Class.AutoEffectCD--;
			if (Skill_MoZhiChanDou_Class.AutoEffectCD <= 0)
			{
				Skill_MoZhiChanDou_Class.EffectCD = 30;
				Skill_MoZhiChanDou_Class.AutoEffectCD = 75;
				Skill_MoZhiChanDou_Class.MoZhiChanDou(who, where, 10);
				C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("魔之颤抖!"));
			}
			Skill_MoZhiChanDou_Class.SkillEffect(who, where);
		});
	}

	public static void SkillEffect_Attack(BaseSoldierClass who, int where)
	{
		// Range(1,101) yields 1..100, so at GaiLv_CanShu 1 the rolls 1..10 pass, a 10% chance, but
		// only once EffectCD has reached 0.
		if (Skill_MoZhiChanDou_Class.EffectCD <= 0 && UnityEngine.Random.Range(1, 101) <= 10f * (float)C_Date.Instance.GaiLv_CanShu)
		{
			Skill_MoZhiChanDou_Class.EffectCD = 30;
			Skill_MoZhiChanDou_Class.AutoEffectCD = 75;
			Skill_MoZhiChanDou_Class.MoZhiChanDou(who, where, 10);
			C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("魔之颤抖!"));
		}
	}

	private static void MoZhiChanDou(BaseSoldierClass who, int where, int how)
	{
		long howATK = who.ATK;
		C_Server.oneAttack(where);
		C_Client.show_SkillTxt(where, "<color=#ff0000>" + howATK.ToString() + "</color>");
		// Each call attacks once and decrements how, so 10 gives ten attacks, the last 9 × 0.02 =
		// 0.18 seconds after the first.
		how--;
		if (how > 0)
		{
			Timer.Wait(0.02f, delegate
			{
				Skill_MoZhiChanDou_Class.MoZhiChanDou(who, where, how);
			});
		}
	}

	/// <summary>
	/// Lowered once per second by the tick; a chance burst can start only at 0 or below.
	/// </summary>
	private static int EffectCD = 0;

	/// <summary>
	/// Seconds until the tick forces a burst; every burst resets it to 75, chance-triggered ones
	/// included.
	/// </summary>
	private static int AutoEffectCD = 75;
}
