// Scene_Main progress: relics, evolution, beating a boss and the ending, the world restart, the book screen.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ProgressTests
{
    /// <summary>
    /// A property, not a cached field, so each use reads C_Date.Instance anew and follows whichever
    /// instance is current after a scene reload or restart.
    /// </summary>
    static C_Date D { get { return C_Date.Instance; } }
    /// <summary>
    /// activeInHierarchy is true only when the found object and all its parents are active, so a
    /// panel under a hidden parent counts as not shown.
    /// </summary>
    static bool Shown(string path) { return Commands.Find(path).activeInHierarchy; }

    static Game Start()
    {
        var game = new Game();
        // The 0.3 s wait lets Scene_Main finish starting before a test taps or clicks anything.
        game.Wait(0.3);
        return game;
    }

    /// <summary>Makes the Timer's pending waits armed by that method due now, as if their time had passed; returns how many.</summary>
    static int DueNow(string method)
    {
        // Reaches into the Timer class by reflection: its static mTimer instance holds two lists,
        // mWait and mAdd, and entries in either list may still run. Each entry whose func
        // delegate's method name contains the given text has its time set to 0L, as a long, so the
        // next tick treats it as due. The match is a substring test, so any method whose name
        // includes the text counts.
        const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
        Type timer = Type.GetType("Timer, Assembly-CSharp");
        object t = timer.GetField("mTimer", all).GetValue(null);
        int n = 0;
        foreach (string list in new[] { "mWait", "mAdd" })
            foreach (object d in (System.Collections.IEnumerable)timer.GetField(list, all).GetValue(t))
                if (((Delegate)d.GetType().GetField("func").GetValue(d)).Method.Name.Contains(method)) { d.GetType().GetField("time").SetValue(d, 0L); n++; }
        return n;
    }

    [Fact]
    public void BeatingBossZeroPaysGoldAndBringsBossOne()
    {
        var game = Start();
        // Three HP means three taps of the user attack finish boss 0.
        D.HP = 3; D.Gold = 100;
        game.Run("tap C_Client.click_UAttack", "tap C_Client.click_UAttack", "tap C_Client.click_UAttack");
        // 300103 is the 100 set above, plus the 300000 that the win panel announces, plus 3 more
        // over the three taps.
        Assert.Equal(300103, (long)D.Gold);
        Assert.Equal(1, (int)D.howJinHuaMingEr);                // an evolution slot for every boss
        game.Run("tap C_Client.click_UAttack");                 // no fighting on the win panels
        Assert.Equal(300103, (long)D.Gold);
        // The old-boss panel appears only after a short delay, so the screen is read 1.1 s later.
        game.Wait(1.1);
        string s = game.Screen();
        Assert.Contains("img_News_OldBOSS_public/txt_OldBOSS_Title_public: 成功打倒BOSS地狱恶犬！", s);
        Assert.Contains("获得300000金币", s);
        // Its OK button swaps the old-boss panel for the new-boss one, so the old title must be
        // gone.
        s = game.Run("click img_News_OldBOSS_public/btn_ok", "screen");
        Assert.Contains("img_News_NewBOSS_public/txt_NewBOSS_Title_public: ！新BOSS地狱三头犬来袭！", s);
        Assert.DoesNotContain("txt_OldBOSS", s);
        s = game.Run("click btn_NewBossOk", "screen");
        // Boss 1 starts at 30000000 HP. After the new-boss OK, the win background hides and isWin
        // clears, so fighting resumes.
        Assert.Contains("C_Client/Arttxt_HP_public: 30000000", s);
        Assert.False(Shown("img_background_win_public"));
        Assert.Equal(1, (int)D.WhichBOSS);
        Assert.False((bool)D.isWin);
        game.Quit();
    }

    [Fact]
    public void RelicScreenLevelsForClovers_DropsByWeight_EffectsOnAttack()
    {
        var game = Start();
        // At level 1 relic 14 puts ATK_CanShu[3] at 1.05. Level 2 brings it to 1.07, which is 0.02
        // more.
        C_ShengQi.getAZhiDingShengQi(14);                        // 力量巨剑, as a purchase gives it
        Assert.Equal(1.05, (double)D.ATK_CanShu[3], 6);
        // One clover short of the 390 that the level-up button shows, so the click is refused and
        // the level stays 1.
        D.XingYunCao = 389;
        string s = game.Run("tap C_ShengQi.click_show_Img_shengQi", "click img_aShengQi_perfab_public(Clone)#1", "screen");
        Assert.Contains("imgBackground_ShengQi_public/txt_ShengQi_Name_public: 力量巨剑", s);
        Assert.Contains("所有佣兵攻击伤害+5%", s);
        Assert.Contains("btn_LvUp_public/txt_ShengQi_costXYC_public: 390", s);
        Assert.Contains("幸运草不足", game.Run("click btn_LvUp_public", "screen"));
        Assert.Equal(1, D.ShengQis[0].LV);
        D.XingYunCao = 400;
        s = game.Run("click btn_LvUp_public", "screen");
        Assert.Equal(2, D.ShengQis[0].LV);
        // 400 − 390 = 10 clovers left after the paid level-up.
        Assert.Equal(10, (int)D.XingYunCao);
        Assert.Contains("txt_ShengQi_LV_public: 等级  2", s);
        Assert.Contains("img_aShengQi_perfab_public(Clone)/Text_Lv: 等级：2", s);
        Assert.Equal(1.07, (double)D.ATK_CanShu[3], 6);
        // Near the cap, the level-up is refused with no charge, so the 400 clovers stay. The level
        // is then reset to 2 so the hit below uses 1.07.
        D.ShengQis[0].LV = 999998; D.XingYunCao = 400;
        Assert.Contains("该圣器等级已达上限！", game.Run("click btn_LvUp_public", "screen"));
        Assert.Equal(400, (int)D.XingYunCao);
        D.ShengQis[0].LV = 2;
        game.Run("click imgBackground_ShengQi_public/btn_close");
        Assert.False(Shown("imgBackground_ShengQi_public"));

        D.WhichBOSS = 0; D.HP = 1000000; D.Soldiers[0].ATK = 1000;  // the relic's factor on a soldier's hit
        C_Server.oneAttack(0);
        // 1000 ATK × 1.07 = 1070 damage from one soldier hit.
        Assert.Equal(1000000 - 1070, (long)D.HP);

        // A fixed seed makes the 80 draws repeatable.
        UnityEngine.Random.InitState(9);                             // boss drops: by weight, never the weight-0 necklace; owned ones level up
        for (int i = 0; i < 80; i++) C_ShengQi.getAShengQi();
        Assert.DoesNotContain(D.ShengQis, q => q.BianHao == 16);
        Assert.Equal(D.ShengQis.Count, D.ShengQis.Select(q => q.BianHao).Distinct().Count());
        // The sum of LV over all relics must be 82: the 80 draws plus relic 14's two levels. So
        // each draw either adds a new relic at level 1 or raises an owned one by exactly one.
        Assert.Equal(80 + 1 + 1, D.ShengQis.Sum(q => q.LV - 1) + D.ShengQis.Count);
        // Each relic owns one image entry, so the two lists keep the same length.
        Assert.Equal(D.ShengQis.Count, D.ShengQi_imgs.Count);
        D.ShengQis.Clear(); D.XingYunCao = 0;
        C_ShengQi.toAddAShengQi(15);                                 // 黄金权杖: gold on a 5% hit
        D.Gold = 0; D.Soldiers[0].ATK = 100;
        for (int i = 0; i < 200; i++) C_ShengQi_Skill.toCheckShengQiSkill_Attack(0);
        // Each payout is a multiple of 100 × (0.35 + LV × 0.15); at level 1 that is 50. Over 200
        // checks at 5% odds, at least one payout is expected, and the total stays a whole number
        // of such units.
        Assert.True(D.Gold > 0 && D.Gold % (long)(100 * (0.35 + D.ShengQis[0].LV * 0.15)) == 0);
        game.Quit();
    }

    [Fact]
    public void EvolutionGivesAFourthSkillForSlotAndClovers_RefusesWithoutThem()
    {
        var game = Start();
        // With no card selected (−1), the first soldier counts as not a mercenary and evolution is
        // refused.
        C_JinHua.theSelectSoldier = -1;                              // the first soldier is no mercenary
        Assert.Contains("该佣兵暂不支持进化！", game.Run("tap C_JinHua.JinHua", "screen"));
        C_pan_GuYong.toGuYong(0);                                    // 初级士兵 hired
        // The hire tab is opened and the hired soldier's card picked; the evolve button acts on
        // that selection.
        game.Run("click btn_top_2", "click btn_aGuYong_perfab_public(Clone)#1");
        D.howJinHuaMingEr = 0;
        // With no evolution slot, the confirm dialog never opens.
        Assert.Contains("您的进化名额不足！", game.Run("click btn_JinHua_public", "screen"));
        Assert.False(Shown("image_JinHua"));
        // Slot present but clovers at 59, one under the 60 cost. The dialog opens, and the refusal
        // only comes at yes.
        D.howJinHuaMingEr = 1; D.XingYunCao = 59;
        string s = game.Run("click btn_JinHua_public", "screen");
        Assert.Contains("text_ask: 是否进化<color=#ffff00>初级士兵</color>？将随机获得一个新技能！", s);
        Assert.Contains("text_ask3: 消耗：<color=#ffff00>1</color> 进化名额， <color=#ffff00>60</color> 幸运草", s);
        Assert.Contains("text_howMuch_JinHuaMingE: 1", s);
        // text_ask2 stays absent because the soldier has no fourth skill yet to replace.
        Assert.DoesNotContain("text_ask2", s);
        Assert.Contains("幸运草不足", game.Run("click image_JinHua/btn_yes", "screen"));
        game.Run("click image_JinHua/btn_no");
        Assert.False(Shown("image_JinHua"));
        // Refusing and then closing with no leaves the slot unspent.
        Assert.Equal(1, (int)D.howJinHuaMingEr);

        D.XingYunCao = 100;
        game.Run("click btn_JinHua_public");
        // The seed is the first below 1000 for which System.Random's first Next(0, 20) is 15. The
        // test expects that seed to make the drawn skill 庞大.
        UnityEngine.Random.InitState(Enumerable.Range(0, 1000).First(x => new System.Random(x).Next(0, 20) == 15));
        s = game.Run("click image_JinHua/btn_yes", "screen");        // 庞大: extra gold on every hit
        // Maps hire index 0 to the soldier's position in D.Soldiers; the checks below index by
        // that position.
        int where = C_JinHua.ReturnSoldier_InGuYong(0);
        Assert.Equal("庞大", D.Soldiers[where].Skills[3].SkillName);
        Assert.Contains("学会了<color=#ff0000>庞大</color>", s);
        // 100 − 60 = 40 clovers after the first evolution, which also spends the one slot.
        Assert.Equal(40, (int)D.XingYunCao);
        Assert.Equal(0, (int)D.howJinHuaMingEr);
        Assert.Equal(16, (int)D.whatSoldierSkill[0]);
        Assert.False(Shown("image_JinHua"));
        D.HP = 1000000; D.Gold = 0; D.Soldiers[where].ATK = 1000;
        C_Server.oneAttack(where);
        // One hit from 1000 ATK pays 1750 gold through the new skill.
        Assert.Equal(1750, (long)D.Gold);

        // evolving again (the card closed and picked again): no slot needed, the skill is replaced
        s = game.Run("click btn_aGuYong_perfab_public(Clone)#1", "click btn_aGuYong_perfab_public(Clone)#1", "click btn_JinHua_public", "screen");
        Assert.Contains("text_ask2: 当前<color=#ffff00>初级士兵</color>拥有<color=#ffff00>庞大</color>", s);
        // Re-evolving lists only the 60 clovers, with no slot, and the slot count stays 0 after
        // it.
        Assert.Contains("text_ask3: 消耗：<color=#ffff00>60</color> 幸运草", s);
        D.XingYunCao = 60;
        game.Run("click image_JinHua/btn_yes");
        Assert.NotEqual("庞大", D.Soldiers[where].Skills[3].SkillName);
        Assert.Equal(0, (int)D.howJinHuaMingEr);
        game.Quit();
    }

    [Fact]
    public void EndingAt13And16_ScoreUpload_ContinueChain_RestartCountsClearKeepsRelics()
    {
        var game = Start();
        C_ShengQi.getAZhiDingShengQi(14);
        // One tap of 100 ATK kills a 1-HP boss 13. GameTime 1000 feeds the score below, and a
        // clear count of 1 is what offers the continue button.
        D.WhichBOSS = 13; D.HP = 1; D.ATK_u = 100; D.GameTime = 1000; D.TongGuanCiShu_new = 1;
        game.Run("tap C_Client.click_UAttack");
        Assert.Contains(D.ShengQis, q => q.BianHao == 16);             // the necklace, besides four drawn
        string popup = "Image_XYC_commonNews_perfab_public(Clone)";      // one a relic gained or levelled, each closed by its OK
        // Splitting on the title marker and subtracting one counts how many popups show.
        Assert.Equal(6, game.Screen().Split(popup + "/txt_title: ").Length - 1);
        for (int i = 0; i < 6; i++) game.Run("click " + popup + "/btn_ok");
        Assert.DoesNotContain(popup, game.Screen());
        game.Wait(1.1);
        // The error count is taken here so the failed upload can be checked to log no error.
        int errors = Debug.Errors.Count;
        string s = game.Run("click img_News_OldBOSS_public/btn_ok", "screen");
        Assert.Contains("txt_NewBOSS_Title_public: 剧终", s);
        var m = System.Text.RegularExpressions.Regex.Match(s, @"txt_GameDeFen_public: 游戏时长   (\d+) /  / 游戏得分   (\d+)");
        // Game time keeps running between the kill and the panel, so it may read a little over the
        // 1000 set above.
        Assert.InRange(int.Parse(m.Groups[1].Value), 1000, 1003);
        // Score is 3.1536E9 divided by the shown time, times 100, truncated to long. At 1000 that
        // gives 3153600 × 100 = 315360000.
        Assert.Equal((long)(3.1536E9 / int.Parse(m.Groups[1].Value) * 100), long.Parse(m.Groups[2].Value));
        Assert.Contains("btn_NewBossOk/Text: 重启世界", s);
        // The continue button appears here because TongGuanCiShu_new was 1. With 0, as further
        // down, it is absent.
        Assert.Contains("btn_continueNewBoss/Text: 星陨龙", s);
        Assert.Contains(Debug.Lines, l => l.StartsWith("getPHB"));     // the upload is tried; without a session it fails quietly
        Assert.Equal(errors, Debug.Errors.Count);

        s = game.Run("click btn_continueNewBoss", "screen");
        Assert.Contains("txt_NewBOSS_Title_public: ！新生BOSS星陨龙来袭！", s);
        Assert.DoesNotContain("txt_GameDeFen", s);
        game.Run("click btn_NewBossOk");
        Assert.Equal(14, (int)D.WhichBOSS);
        // Boss 14 starts at 9000000000000000000 HP, near long's maximum. Continuing does not raise
        // the clear count.
        Assert.Equal(9000000000000000000, (long)D.HP);
        Assert.Equal(1, (int)D.TongGuanCiShu_new);
        Assert.False(Shown("img_background_win_public"));

        D.HP = 1; D.ATK_u = 1000;                                       // 星陨龙 down: on to 炼狱红刹龙, no ending
        game.Run("tap C_Client.click_UAttack"); game.Wait(1.1);
        s = game.Run("click img_News_OldBOSS_public/btn_ok", "screen");
        Assert.Contains("txt_NewBOSS_Title_public: ！新BOSS炼狱红刹龙来袭！", s);
        game.Run("click btn_NewBossOk");
        Assert.Equal(15, (int)D.WhichBOSS);

        D.WhichBOSS = 16; D.HP = 1; D.ATK_u = 1000000000;               // 地圣龙 down: the second ending, then the restart
        game.Run("tap C_Client.click_UAttack"); game.Wait(1.1);
        s = game.Run("click img_News_OldBOSS_public/btn_ok", "screen");
        Assert.Contains("txt_NewBOSS_Title_public: 剧终", s);
        Assert.DoesNotContain("btn_continueNewBoss", s);
        // Relic numbers and levels are snapshotted before the restart so they can be compared
        // after it.
        var relics = D.ShengQis.Select(q => (q.BianHao, q.LV)).ToList();
        game.Run("click btn_NewBossOk");
        game.Wait(0.3);
        // A restart puts the boss back to 0 with 1000000 HP and 100 gold, raises the clear count
        // to 2, and keeps every relic and level as they were.
        Assert.Equal(0, (int)D.WhichBOSS);
        Assert.Equal(1000000, (long)D.HP);
        Assert.Equal(100, (long)D.Gold);
        Assert.Equal(2, (int)D.TongGuanCiShu_new);
        Assert.Equal(relics, D.ShengQis.Select(q => (q.BianHao, q.LV)).ToList());
        Assert.Contains("C_Client/Arttxt_HP_public: 1000000", game.Screen());

        D.WhichBOSS = 13; D.HP = 1; D.ATK_u = 100; D.TongGuanCiShu_new = 0; // a first clear: no 星陨龙, 重启世界 restarts at 14
        game.Run("tap C_Client.click_UAttack"); game.Wait(1.1);
        s = game.Run("click img_News_OldBOSS_public/btn_ok", "screen");
        Assert.DoesNotContain("btn_continueNewBoss", s);
        game.Run("click btn_NewBossOk");
        game.Wait(0.3);
        Assert.Equal(0, (int)D.WhichBOSS);
        Assert.Equal(1, (int)D.TongGuanCiShu_new);
        // Boss 13's drops can only add relics or raise levels, so each earlier relic is still
        // there with at least its earlier level.
        Assert.True(relics.All(r => D.ShengQis.Any(q => q.BianHao == r.BianHao && q.LV >= r.LV)));
        game.Quit();
    }

    [Fact]
    public void BookTipsSettingsWorshipRankingLinksAndHelp()
    {
        var game = Start();
        game.Run("click Image_ShuoMing_perfab(Clone)/btn_ok");          // the first launch's manual
        string s = game.Run("tap C_Book.click_ZhiShi", "screen");
        Assert.Contains("Image_haveImgLittleNews_perfab_public(Clone)/txt_title: ", s);

        s = game.Run("tap C_Book.click_Setting", "screen");
        Assert.Contains("Image_Setting/Toggle_diXiaoHao [ ]", s);
        // Both toggles are turned on and the settings closed, which stores 1 in each flag.
        game.Run("click Toggle_diXiaoHao", "click Toggle_showDamInBOSS", "click Image_Setting/btn_close");
        Assert.Equal(1, D.diXiaoHao);
        Assert.Equal(1, D.showDamInBOSS);
        Assert.False(Shown("Image_Setting"));
        s = game.Run("tap C_Client.click_UAttack", "screen");
        // With the toggles on, the HUD uses plain text with thousands separators: 1000000 − 1
        // shows as 999,999, and no −1 damage number appears.
        Assert.Contains("C_Client/txt_HP_public: 999,999", s);          // plain-text HUD, no damage number at the boss
        Assert.DoesNotContain("Arttxt_HP_public", s);
        Assert.DoesNotContain(": -1", s);
        Assert.Contains("Toggle_diXiaoHao [x]", game.Run("tap C_Book.click_Setting", "screen"));
        game.Run("click Toggle_diXiaoHao", "click Toggle_showDamInBOSS", "click Image_Setting/btn_close");
        // Toggling both back off restores the art text, and the second tap leaves 999998.
        Assert.Contains("C_Client/Arttxt_HP_public: 999998", game.Run("tap C_Client.click_UAttack", "screen"));

        Assert.Contains("你需要先拥有天使战士，才能解锁崇拜。", game.Run("tap C_Book.click_ChongBai", "screen"));
        Assert.False(Shown("Image_ChongBai"));
        // Hiring mercenary 20 meets the worship's unlock condition.
        C_pan_GuYong.toGuYong(20);
        s = game.Run("tap C_Book.click_ChongBai", "screen");
        Assert.Contains("Image_ChongBai/txt_ChongBai_Title: 选择你的崇拜", s);
        game.Run("click Image_ChongBai/btn_ok");                        // nothing picked: just closes
        Assert.Equal(-1, (int)D.which_ChongBai);
        s = game.Run("tap C_Book.click_ChongBai", "click Button_CBs_5", "click Image_ChongBai/btn_ok", "screen");
        Assert.Equal(5, (int)D.which_ChongBai);
        Assert.Contains("当前崇拜：神圣欧拉。", s);
        // Worship 5 raises ATK_CanShu[5] to 1.03 and lowers ProduceCD[5] from 12 to 11. A reset
        // restores both.
        Assert.Equal(1.03, (double)D.ATK_CanShu[5], 6);
        Assert.Equal(11, (int)D.ProduceCD[5]);
        s = game.Run("tap C_Book.click_ChongBai", "click Button_CBs_0", "screen");
        Assert.Contains("txt_ChongBai_Title: 当前崇拜：神圣欧拉", s);
        // Reopening highlights the current worship in yellow. Clicking another button does not
        // move the highlight while a worship is set.
        Assert.Equal(Color.yellow, Commands.Find("Button_CBs_5").GetComponent<Image>().color);
        Assert.NotEqual(Color.yellow, Commands.Find("Button_CBs_0").GetComponent<Image>().color);
        D.XingYunCao = 99;
        // A reset costs 100 clovers: 99 is refused, and 100 leaves 0.
        Assert.Contains("幸运草不足", game.Run("click Image_ChongBai/btn_reset", "screen"));
        D.XingYunCao = 100;
        s = game.Run("click Image_ChongBai/btn_reset", "screen");
        Assert.Equal(-1, (int)D.which_ChongBai);
        Assert.Equal(0, (int)D.XingYunCao);
        Assert.Equal(1.0, (double)D.ATK_CanShu[5], 6);
        Assert.Equal(12, (int)D.ProduceCD[5]);
        Assert.Contains("txt_ChongBai_Title: 选择你的崇拜", s);
        Assert.Contains("当前未选择崇拜，无需重置。", game.Run("click Image_ChongBai/btn_reset", "screen"));
        game.Run("click Image_ChongBai/btn_ok");
        game.Run("tap C_Book.click_ChongBai", "click Button_CBs_5", "click Image_ChongBai/btn_ok");  // the same worship again
        // Picking the same worship again arms a second wait while the one from before the reset is
        // still pending, so two match.
        Assert.Equal(2, DueNow("Effect_ChongBai_ShenSheng"));          // the wait from before the reset, and the new one
        game.Wait(0.1);
        // After both are forced due and run, only one is pending again, so the older one ended
        // instead of re-arming.
        Assert.Equal(1, DueNow("Effect_ChongBai_ShenSheng"));          // only the new chain goes on

        // With isWin set, no hits land, so the damage figures stay as set.
        D.isWin = true;                                                 // no hits land meanwhile
        D.DamPaiHang_One[0] = 5; D.DamPaiHang_One[1] = 70;
        s = game.Run("tap C_Book.click_Show_DamPaiHang", "screen");
        string rows = string.Join("|", s.Split('\n').Where(l => l.Contains("pf_aTiao_DamPaiHang(Clone)/")).Select(l => l.Substring(l.LastIndexOf('/') + 1).Trim()));
        // Rows are sorted by damage, highest first. A damage of 5 is shown as 05.
        Assert.Equal("txt_index: 1|txt_name: 天使战士|txt_damage: 70|txt_index: 2|txt_name: 小勇者|txt_damage: 05", rows);
        D.DamPaiHang_One[0] = 900;
        game.Wait(1.1);
        s = game.Screen();
        // The open ranking refreshes within 1.1 s. 900 now comes first, and there are still only
        // two rows.
        Assert.True(s.IndexOf("txt_damage: 900") < s.IndexOf("txt_damage: 70"));
        Assert.Equal(2, s.Split("txt_index:").Length - 1);
        game.Run("click image_DamPaiHang/btn_close");
        Assert.False(Shown("image_DamPaiHang"));
        game.Wait(1.1);
        // After closing, the refresh does not bring the ranking back.
        Assert.False(Shown("image_DamPaiHang"));
        D.isWin = false;

        Application.OpenedURLs.Clear();
        game.Run("tap C_Book.click_DianZan");
        // The like button opens exactly one URL.
        Assert.Single(Application.OpenedURLs);
        s = game.Run("tap C_Client.click_showShuoMing", "tap C_Client.click_showMingXie", "tap C_Client.click_JinHuaShuoMing", "screen");
        foreach (string p in new[] { "Image_ShuoMing_perfab", "Image_MingXie_perfab", "Image_JinHuaShuoMing_perfab" })
        {
            Assert.Contains(p + "(Clone) [shown]", s);
            // Each help panel is a spawned clone that its OK button removes.
            s = game.Run("click " + p + "(Clone)/btn_ok", "screen");
            Assert.DoesNotContain(p + "(Clone)", s);
        }
        game.Quit();
    }

    [Fact]
    public void RestartForCloversKeepsRelics()
    {
        var game = Start();
        C_ShengQi.getAZhiDingShengQi(3);
        // 29 clovers is one under the restart price of 30.
        D.WhichBOSS = 5; D.XingYunCao = 29;
        game.Run("tap C_Client.click_ReStartGame");
        Assert.Contains("幸运草不足", game.Run("click img_ReStartGame_perfab(Clone)/btn_ok", "screen"));
        D.XingYunCao = 30;
        game.Run("click img_ReStartGame_perfab(Clone)/btn_ok");
        // The restart passes through Scene_null for about a second, so 1.5 s covers the return.
        game.Wait(1.5);                                                 // through Scene_null, a second there
        Assert.Equal(0, (int)D.WhichBOSS);
        Assert.Equal(0, (int)D.XingYunCao);
        Assert.Equal(new[] { 3 }, D.ShengQis.Select(q => q.BianHao));
        // ATK_CanShu[2] at 1.1 after the restart shows that the kept relic 3 is in effect again.
        Assert.Equal(1.1, (double)D.ATK_CanShu[2], 6);
        game.Quit();
    }
}
