/// <summary>
/// 技能发动：士兵出场、攻击、升级、雇佣、进化时，按技能名字调用各技能类的效果方法。
/// where 为士兵在 C_Date.Instance.Soldiers 中的位置；Skills[3] 为进化得到的第四个技能。
/// 技能等级(LV)达到 UnlockLV 后技能才生效。
/// </summary>
public class C_SpellSkill
{
    #region 出场、雇佣、进化
    //士兵出场（雇佣、读档）：开始已解锁的计时技能、一次性技能，登记公共技能
    public static void toCheckSkill_start(int where)
    {
        // The soldier is read by index, so where must be a valid position in
        // C_Date.Instance.Soldiers; the same lookup opens every per-soldier dispatcher below.
        BaseSoldierClass who = C_Date.Instance.Soldiers[where];
        // Four skill slots are checked, 0 to 3; slot 3 is the evolution skill, and an empty slot
        // is null and skipped.
        for (int i = 0; i < 4; i++)
        {
            // A skill takes effect only once the soldier's LV has reached its UnlockLV. With >=
            // here, a soldier hired or loaded above the unlock level still starts the skill. For
            // example, LV 12 with UnlockLV 10 starts it, while LV 5 waits until toCheckSkill_LvUp
            // reaches LV 10.
            if (who.Skills[i] != null && who.LV >= who.Skills[i].UnlockLV)
            {
                // The slot index is passed on, not just the name, because SkillStart needs it to
                // tell the evolution slot apart.
                SkillStart(who, where, i);
            }
        }
    }

    //雇佣时
    public static void toCheckSkill_WhenGuYong(int where)
    {
        // Runs the hire-only effects for each unlocked slot.
        BaseSoldierClass who = C_Date.Instance.Soldiers[where];
        for (int i = 0; i < 4; i++)
        {
            if (who.Skills[i] != null && who.LV >= who.Skills[i].UnlockLV)
            {
                // Only 炎主 has a hire effect. The switch has no default, so any other name does
                // nothing here.
                switch (who.Skills[i].SkillName)
                {
                    case "炎主":
                        Skill_YanZhu_Class.SkillEffect_WhenGuYong(who, where);
                        break;
                }
            }
        }
    }

    //进化获得第四个技能
    public static void toCheckSkill_NewSkill(int where)
    {
        // Evolution always fills slot 3, so this is EverySkill with skillWhere fixed at 3. It
        // keeps the same unlock gate, which means an evolved skill whose UnlockLV is above the
        // soldier's LV does not start yet.
        toCheckSkill_EverySkill(where, 3);
    }

    //某个位置得到新技能（远古火鸟的第二、三个技能，进化的第四个技能）
    public static void toCheckSkill_EverySkill(int where, int skillWhere)
    {
        // Starts a single slot instead of looping over all four, so skills already running in
        // other slots are not started a second time. skillWhere indexes who.Skills directly.
        BaseSoldierClass who = C_Date.Instance.Soldiers[where];
        if (who.Skills[skillWhere] != null && who.LV >= who.Skills[skillWhere].UnlockLV)
        {
            // The skill starts only if the slot is filled and unlocked. Otherwise nothing happens,
            // and a later level-up starts it.
            SkillStart(who, where, skillWhere);
        }
    }

    //开始一个技能：计时技能开始计时，一次性技能生效一次。第四个技能用 ifNewSkill 形式
    private static void SkillStart(BaseSoldierClass who, int where, int skillWhere)
    {
        // ifNewSkill is true only for slot 3. It reaches only the timed skills in the first group,
        // whose SkillEffect takes a third argument.
        bool ifNewSkill = skillWhere == 3;
        // Dispatches by the skill's name string, so a name must match a case exactly. Names that
        // belong only to the attack or upgrade dispatchers fall to the default and do nothing
        // here.
        switch (who.Skills[skillWhere].SkillName)
        {
            //计时技能
            case "八岐":
                // The timed skills from 八岐 to 妖力 get ifNewSkill, so their effect can tell an
                // evolution skill from a skill in slots 0 to 2.
                Skill_BaQi_Class.SkillEffect(who, where, ifNewSkill);
                break;
            case "大魔爆":
                Skill_DaMoBao_Class.SkillEffect(who, where, ifNewSkill);
                break;
            case "大商人":
                Skill_DaShangRen_Class.SkillEffect(who, where, ifNewSkill);
                break;
            case "钉头锤":
                Skill_DingTouChui_Class.SkillEffect(who, where, ifNewSkill);
                break;
            case "金鸡":
                Skill_JinJi_Class.SkillEffect(who, where, ifNewSkill);
                break;
            case "利息":
                Skill_LiXi_Class.SkillEffect(who, where, ifNewSkill);
                break;
            case "炼金":
                Skill_LianJin_Class.SkillEffect(who, where, ifNewSkill);
                break;
            case "烈焰术":
                Skill_LieYanShu_Class.SkillEffect(who, where, ifNewSkill);
                break;
            case "魔创":
                Skill_MoChuang_Class.SkillEffect(who, where, ifNewSkill);
                break;
            case "魔炮":
                Skill_MoPao_Class.SkillEffect(who, where, ifNewSkill);
                break;
            case "神圣加持":
                Skill_ShenShengJiaChi_Class.SkillEffect(who, where, ifNewSkill);
                break;
            case "妖力":
                Skill_YaoLi_Class.SkillEffect(who, where, ifNewSkill);
                break;
            // The timed skills from 传授经验 to 魔之颤抖 are called with the soldier and position only;
            // whether the skill is the evolution skill is not passed on.
            case "传授经验":
                Skill_ChuanShouJingYan_Class.SkillEffect(who, where);
                break;
            case "经验":
                Skill_JingYan_Class.SkillEffect(who, where);
                break;
            case "烹饪":
                Skill_PengRen_Class.SkillEffect(who, where);
                break;
            case "神之厨师":
                Skill_ShenZhiChuShi_Class.SkillEffect(who, where);
                break;
            case "熔岩建造":
                Skill_RongYanJianZao_Class.SkillEffect(who, where);
                break;
            case "未来临今":
                Skill_WeiLaiLinJin_Class.SkillEffect(who, where);
                break;
            // 魔之颤抖 is dispatched here for its start and again in SkillAttack, through
            // SkillEffect_Attack, on each attack.
            case "魔之颤抖":
                Skill_MoZhiChanDou_Class.SkillEffect(who, where);
                break;
            //一次性技能
            case "丰盛":
                // One-shot skills act once, in the call that starts them.
                Skill_FengSheng_Class.SkillEffect(who, where);
                break;
            case "鸡鸣破晓":
                Skill_JiMingPoXiao_Class.SkillEffect(who, where);
                break;
            case "魔法领域":
                Skill_MoFaLingYu_Class.SkillEffect(who, where);
                break;
            case "魔法天幕":
                Skill_MoFaTianMu_Class.SkillEffect(who, where);
                break;
            case "战争之心":
                Skill_ZhanZhengZhiXin_Class.SkillEffect(who, where);
                break;
            case "冰封世界":
                Skill_BingFengShiJie_Class.SkillEffect(who, where);
                break;
            case "力量涌现":
                Skill_LiLiangYongXian_Class.SkillEffect(who, where);
                break;
            case "潜能激发":
                Skill_QianNengJiFa_Class.SkillEffect(who, where);
                break;
            case "永冻之心":
                Skill_YongDongZhiXin_Class.SkillEffect(who, where);
                break;
            //登记到公共技能
            case "冰魂附力":
                // These skills register on C_Date.Instance.commonSkills, per the comment above.
                // The _common dispatchers below match that list by name, and each one checks only
                // the names it lists.
                Skill_BingHunFuLi_Class.SkillEffect(who, where);
                break;
            case "惩戒":
                Skill_ChengJie_Class.SkillEffect(who, where);
                break;
            case "聪慧":
                Skill_CongHui_Class.SkillEffect(who, where);
                break;
            case "丰收":
                Skill_FengShou_Class.SkillEffect(who, where);
                break;
            case "过去重现":
                Skill_GuoQuChongXian_Class.SkillEffect(who, where);
                break;
            case "极速冷却":
                Skill_JiSuLengQue_Class.SkillEffect(who, where);
                break;
            case "龙威":
                Skill_LongWei_Class.SkillEffect(who, where);
                break;
            case "龙之抗争":
                Skill_LongZhiKangZheng_Class.SkillEffect(who, where);
                break;
            case "食能":
                Skill_ShiNeng_Class.SkillEffect(who, where);
                break;
            case "天使联盟":
                Skill_TianShiLianMeng_Class.SkillEffect(who, where);
                break;
            case "万主":
                Skill_WanZhu_Class.SkillEffect(who, where);
                break;
            case "协同攻击":
                Skill_XieTongGongJi_Class.SkillEffect(who, where);
                break;
            // Unknown or null-effect names are ignored quietly, with no error.
            default:
                break;
        }
    }
    #endregion

    #region 攻击
    //士兵攻击后
    public static void toCheckSkill_Attack(int where)
    {
        // Runs after this soldier attacks. Every unlocked slot is dispatched, so a soldier with
        // two attack skills triggers both, in slot order.
        BaseSoldierClass who = C_Date.Instance.Soldiers[where];
        for (int i = 0; i < 4; i++)
        {
            if (who.Skills[i] != null && who.LV >= who.Skills[i].UnlockLV)
            {
                // Only the name is passed. Slot 3 gets no special treatment on attack.
                SkillAttack(who, where, who.Skills[i].SkillName);
            }
        }
    }

    /// <summary>
    /// Maps a skill name to its on-attack effect. Names not listed, such as timed or one-shot
    /// skills, fall to the default.
    /// </summary>
    private static void SkillAttack(BaseSoldierClass who, int where, string SkillName)
    {
        switch (SkillName)
        {
            case "饱腹":
                Skill_BaoFu_Class.SkillEffect(who, where);
                break;
            case "冰女":
                Skill_BingNv_Class.SkillEffect(who, where);
                break;
            case "冰摄":
                Skill_BingShe_Class.SkillEffect(who, where);
                break;
            case "成长II":
                Skill_ChengZhangTwo_Class.SkillEffect(who, where);
                break;
            case "冲锋":
                Skill_ChongFeng_Class.SkillEffect(who, where);
                break;
            case "传说之剑":
                Skill_ChuanShuoZhiJian_Class.SkillEffect(who, where);
                break;
            case "光与暗":
                Skill_GuangYuAn_Class.SkillEffect(who, where);
                break;
            case "火焰迸发":
                Skill_HuoYanBengFa_Class.SkillEffect(who, where);
                break;
            case "机动":
                Skill_JiDong_Class.SkillEffect(who, where);
                break;
            case "借势":
                Skill_JieShi_Class.SkillEffect(who, where);
                break;
            case "狂暴觉醒":
                Skill_KuangBaoJueXing_Class.SkillEffect(who, where);
                break;
            case "连斩":
                Skill_LianZhan_Class.SkillEffect(who, where);
                break;
            case "两根香蕉":
                Skill_LiangGenXiangJiao_Class.SkillEffect(who, where);
                break;
            case "掠夺":
                Skill_LueDuo_Class.SkillEffect(who, where);
                break;
            // This is the same name as the timed case in SkillStart but a different method,
            // SkillEffect_Attack, for the per-attack part.
            case "魔之颤抖":
                Skill_MoZhiChanDou_Class.SkillEffect_Attack(who, where);
                break;
            case "庞大":
                Skill_PangDa_Class.SkillEffect(who, where);
                break;
            case "食粮":
                Skill_ShiLiang_Class.SkillEffect(who, where);
                break;
            case "圣洁之力":
                Skill_ShengJieZhiLi_Class.SkillEffect(who, where);
                break;
            case "噬炎":
                Skill_ShiYan_Class.SkillEffect(who, where);
                break;
            case "天选之人":
                Skill_TianXuanZhiRen.SkillEffect(who, where);
                break;
            case "统军":
                Skill_TongJun_Class.SkillEffect(who, where);
                break;
            case "吞月":
                Skill_TunYue_Class.SkillEffect(who, where);
                break;
            case "万魔之力":
                Skill_WanMoZhiLi_Class.SkillEffect(who, where);
                break;
            case "小人领导者":
                Skill_XiaoRenLingDaoZhe_Class.SkillEffect(who, where);
                break;
            case "炎剑":
                Skill_YanJian_Class.SkillEffect(who, where);
                break;
            case "夜魂":
                Skill_YeHun_Class.SkillEffect(who, where);
                break;
            case "一刀流":
                Skill_YiDaoLiu_Class.SkillEffect(who, where);
                break;
            case "佣金":
                Skill_YongJin_Class.SkillEffect(who, where);
                break;
            case "余烬":
                Skill_YuJin_Class.SkillEffect(who, where);
                break;
            case "终极奥义":
                Skill_ZhongJiAoYi_Class.SkillEffect(who, where);
                break;
            case "准心一击":
                Skill_ZhunXinYiJi_Class.SkillEffect(who, where);
                break;
            default:
                break;
        }
    }

    //任意士兵攻击后，公共技能（传入攻击的士兵）
    public static void toCheckSkill_Attack_common(int where)
    {
        // who is the soldier that just attacked, not the owner of the common skill. Every
        // registered common skill reacts to any soldier's attack.
        BaseSoldierClass who = C_Date.Instance.Soldiers[where];
        // Walks commonSkills in list order. If a name is registered twice, its effect runs twice
        // for one attack.
        for (int i = 0; i < C_Date.Instance.commonSkills.Count; i++)
        {
            switch (C_Date.Instance.commonSkills[i])
            {
                case "惩戒":
                    Skill_ChengJie_Class.SkillEffect_commonSkill(who, where);
                    break;
                case "过去重现":
                    Skill_GuoQuChongXian_Class.SkillEffect_commonSkill(who, where);
                    break;
                case "天使联盟":
                    Skill_TianShiLianMeng_Class.SkillEffect_commonSkill(who, where);
                    break;
                case "协同攻击":
                    Skill_XieTongGongJi_Class.SkillEffect_commonSkill(who, where);
                    break;
                default:
                    break;
            }
        }
    }
    #endregion

    #region 升级
    //士兵升级（攻击力或攻击速度升级都会升级）：到达解锁等级的技能开始；每次升级发动的技能
    public static void toCheckSkill_LvUp(int where)
    {
        // Runs after any upgrade of this soldier. Per the region comment, both attack and speed
        // upgrades raise LV.
        BaseSoldierClass who = C_Date.Instance.Soldiers[where];
        for (int i = 0; i < 4; i++)
        {
            if (who.Skills[i] != null)
            {
                // The == check starts a skill only in the call where LV equals UnlockLV exactly.
                // For example, with UnlockLV 10, the call at LV 10 starts it, and calls at LV 9 or
                // 11 do not.
                if (who.LV == who.Skills[i].UnlockLV)
                {
                    SkillStart(who, where, i);
                }
                // Per-level effects run on every level-up from the unlock level on. With UnlockLV
                // 10, the call at LV 10 runs both SkillStart above and this effect, and the call
                // at LV 11 runs only this effect.
                if (who.LV >= who.Skills[i].UnlockLV)
                {
                    switch (who.Skills[i].SkillName)
                    {
                        case "鹿神的教诲":
                            Skill_LuShenDeJiaoHui_Class.SkillEffect(who, where);
                            break;
                        case "天使联盟":
                            Skill_TianShiLianMeng_Class.SkillEffect_LVUp(who, where);
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Common skills that react to any soldier's level-up; only 聪慧 is matched, and it receives the
    /// soldier that levelled up.
    /// </summary>
    public static void toCheckSkill_LvUp_common(int where)
    {
        BaseSoldierClass who = C_Date.Instance.Soldiers[where];
        for (int i = 0; i < C_Date.Instance.commonSkills.Count; i++)
        {
            switch (C_Date.Instance.commonSkills[i])
            {
                case "聪慧":
                    Skill_CongHui_Class.SkillEffect_commonSkill(who, where);
                    break;
                default:
                    break;
            }
        }
    }

    //升级攻击力
    public static void toCheckSkill_ATKLvUp(int where)
    {
        // Upgrade effects for an attack upgrade only, gated by the same unlock check as
        // toCheckSkill_start.
        BaseSoldierClass who = C_Date.Instance.Soldiers[where];
        for (int i = 0; i < 4; i++)
        {
            if (who.Skills[i] != null && who.LV >= who.Skills[i].UnlockLV)
            {
                switch (who.Skills[i].SkillName)
                {
                    case "炎主":
                        Skill_YanZhu_Class.SkillEffect_ATKLvUp(who, where);
                        break;
                    case "全能":
                        // 全能 shares one method between both kinds of upgrade. The third argument
                        // tells them apart: 1 here for attack, 2 in toCheckSkill_AttCDLvUp for
                        // attack speed.
                        Skill_QuanNeng_Class.SkillEffect(who, where, 1);
                        break;
                    case "远古之躯":
                        Skill_YuanGuZhiQu_Class.SkillEffect(who, where);
                        break;
                    case "重装":
                        Skill_ZhongZhuang_Class.SkillEffect(who, where);
                        break;
                    case "成长I":
                        Skill_ChengZhangOne_Class.SkillEffect(who, where);
                        break;
                    case "力量巨剑":
                        Skill_LiLiangJvJian_Class.SkillEffect(who, where);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Common skills that react to any soldier's attack upgrade; only 万主 is matched.
    /// </summary>
    public static void toCheckSkill_ATKLvUp_common(int where)
    {
        BaseSoldierClass who = C_Date.Instance.Soldiers[where];
        for (int i = 0; i < C_Date.Instance.commonSkills.Count; i++)
        {
            switch (C_Date.Instance.commonSkills[i])
            {
                case "万主":
                    Skill_WanZhu_Class.SkillEffect_commonSkill(who, where);
                    break;
                default:
                    break;
            }
        }
    }

    //升级攻击速度
    public static void toCheckSkill_AttCDLvUp(int where)
    {
        // Upgrade effects for an attack-speed upgrade only; 炎主 and 全能 also appear in the
        // attack-upgrade dispatcher, with methods for that case.
        BaseSoldierClass who = C_Date.Instance.Soldiers[where];
        for (int i = 0; i < 4; i++)
        {
            if (who.Skills[i] != null && who.LV >= who.Skills[i].UnlockLV)
            {
                switch (who.Skills[i].SkillName)
                {
                    case "炎主":
                        Skill_YanZhu_Class.SkillEffect_AttCDLvUp(who, where);
                        break;
                    case "全能":
                        // The 2 marks an attack-speed upgrade; the attack-upgrade branch passes 1.
                        Skill_QuanNeng_Class.SkillEffect(who, where, 2);
                        break;
                    case "疾速":
                        Skill_JiSu_Class.SkillEffect(who, where);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Common skills that react to any soldier's attack-speed upgrade; only 极速冷却 is matched.
    /// </summary>
    public static void toCheckSkill_AttCDLvUp_common(int where)
    {
        BaseSoldierClass who = C_Date.Instance.Soldiers[where];
        for (int i = 0; i < C_Date.Instance.commonSkills.Count; i++)
        {
            switch (C_Date.Instance.commonSkills[i])
            {
                case "极速冷却":
                    Skill_JiSuLengQue_Class.SkillEffect_commonSkill(who, where);
                    break;
                default:
                    break;
            }
        }
    }
    #endregion

    #region 资源
    //建筑生产资源时，公共技能（资源种类，生产量）
    public static void toCheckSkill_ZiYuan_common(int whichZiYuan, long how)
    {
        // No soldier is involved here, so there is no where. The resource kind and the produced
        // amount are passed unchanged to each matching common skill, in list order.
        for (int i = 0; i < C_Date.Instance.commonSkills.Count; i++)
        {
            switch (C_Date.Instance.commonSkills[i])
            {
                case "冰魂附力":
                    Skill_BingHunFuLi_Class.SkillEffect_commonSkill(whichZiYuan, how);
                    break;
                case "丰收":
                    Skill_FengShou_Class.SkillEffect_commonSkill(whichZiYuan, how);
                    break;
                case "食能":
                    Skill_ShiNeng_Class.SkillEffect_commonSkill(whichZiYuan, how);
                    break;
                default:
                    break;
            }
        }
    }
    #endregion
}
