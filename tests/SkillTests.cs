// Each kind of skill event through the calls the game makes (hire, attack, upgrades, evolution).
using Xunit;

public class SkillTests
{
    static C_Date D { get { return C_Date.Instance; } }

    static Game Start()
    {
        var game = new Game();
        game.Wait(0.3);
        C_SaveLoad.isLoadEnd = true;                          // as 3 s after a first launch: skill texts show
        return game;
    }

    static int Hire(int guYong, double attCD = 0)
    {
        if (attCD > 0) D.guYongs[guYong].AttCD = attCD;
        C_pan_GuYong.toGuYong(guYong);
        return D.Soldiers.Count - 1;
    }

    static void UpTo(int where, int lv) { while (D.Soldiers[where].LV < lv) C_pan_Soldier.to_upATK(where); }

    [Fact]
    public void HireStartsTimedSkill_AndHireSkillFillsSlots()
    {
        var game = Start();
        long gold = D.Gold;
        int ji = Hire(34, 0.3);                               // 神鸡: 金鸡 gives its attack in gold every AttCD
        game.Wait(0.5);
        Assert.Contains("金鸡:金币+", game.Screen());
        Assert.True(D.Gold >= gold + D.Soldiers[ji].ATK);

        Hire(38);                                             // 远古火鸟: 炎主 gives two random skills when hired
        Assert.NotNull(D.guYongs[38].Skills[1]);
        Assert.NotNull(D.guYongs[38].Skills[2]);
    }

    [Fact]
    public void AttackSkillAddsDamage_OnlyFromUnlockLevel()
    {
        var game = Start();
        D.GaiLv_CanShu = 100;                                 // 准心一击's 20% roll always passes
        int gong = Hire(2);                                   // 女弓手, 准心一击 from level 10
        C_Server.oneAttack(gong);
        Assert.DoesNotContain("准心一击:", game.Screen());
        UpTo(gong, 10);
        long dam = D.DamPaiHang_One[gong];
        C_Server.oneAttack(gong);
        Assert.Contains("准心一击:", game.Screen());
        Assert.Equal(D.Soldiers[gong].ATK + 20 + D.Soldiers[gong].AddATK_LV * 10, D.DamPaiHang_One[gong] - dam);

        for (int g = 3; g < 9; g++) Hire(g);
        int qi = Hire(11);                                    // 皇家骑士, 统军 from level 20: soldiers² × attack level² more
        UpTo(qi, 20);
        D.Soldiers[qi].AddATK_LV = 6000;
        C_Server.oneAttack(qi);
        long n = D.Soldiers.Count;
        Assert.Contains("统军:<color=#ff0000>" + n * n * 6000 * 6000 + "</color>", game.Screen());
    }

    [Fact]
    public void UnlockLevelRegistersSharedSkill_ThatActsForOthersOnTheirLevelUp()
    {
        var game = Start();
        int lu = Hire(4);                                     // 鹿战士, 聪慧 from level 15
        UpTo(lu, 14);
        Assert.DoesNotContain("聪慧", D.commonSkills);
        C_pan_Soldier.to_upATK(lu);
        Assert.Single(D.commonSkills, "聪慧");
        C_pan_Soldier.to_upATK(lu);
        Assert.Single(D.commonSkills, "聪慧");                 // once, not on every level-up

        long atk = D.Soldiers[0].ATK, add = D.Soldiers[0].AddHowATK;
        C_pan_Soldier.to_upATK(0);
        Assert.Equal(atk + add + 16 * 2, D.Soldiers[0].ATK);  // 鹿战士's level * 2 on top
        Assert.Contains("鹿战士的聪慧指导:攻击力+32", game.Screen());
    }

    [Fact]
    public void AttackAndSpeedUpgradesRunTheirSkills()
    {
        var game = Start();
        int wei = Hire(26);                                   // 传说剑卫: 全能
        var s = D.Soldiers[wei];
        double cd = s.AttCD;
        C_pan_Soldier.to_upATK(wei);                          // attack upgrade also speeds up by 1%
        Assert.True(s.AttCD < cd);
        long atk = s.ATK;
        C_pan_Soldier.to_upAttCD(wei);                        // speed upgrade also adds the attack gain
        Assert.Equal(atk + s.AddHowATK, s.ATK);
        Assert.Contains("全能:攻击力+", game.Screen());

        long tap = D.ATK_u;
        C_pan_Soldier.to_upATK(0);                            // 小勇者's 成长I: tap damage +1 per attack upgrade
        Assert.Equal(tap + 1, (long)D.ATK_u);
        C_pan_Soldier.to_upAttCD(0);
        Assert.Equal(tap + 1, (long)D.ATK_u);
    }

    [Fact]
    public void EvolvedFourthSkillActs()
    {
        var game = Start();
        Hire(0, 0.3);                                         // 初级士兵
        C_JinHua.toAddNewSkill(0, 19);                        // evolution gives 金鸡 as the fourth skill
        game.Wait(0.5);
        Assert.Contains("金鸡:金币+", game.Screen());
    }
}
