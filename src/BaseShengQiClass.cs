/*
 * Defines relic data: BaseShengQiClass holds the fields, and each subclass constructor fills in
 * one fixed relic. The numeric fields are Anti-Cheat Toolkit ObscuredInt values, which stay
 * obscured in memory, and the public int properties convert them on every get and set. Name and
 * Description are plain strings.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
public class BaseShengQiClass
{
    //名字
    private string _Name;

    //神器的描述
    private string _Description;

    //神器的编号
    private ObscuredInt _BianHao;
    public string Name { get { return _Name; } set { _Name = value; } }
    public string Description { get { return _Description; } set { _Description = value; } }
    /// <summary>
    /// BianHao is the relic's index; the subclasses here use 0 through 16, each once, in
    /// declaration order.
    /// </summary>
    public int BianHao { get { return _BianHao; } set { _BianHao = value; } }

    //神器的等级
    private ObscuredInt _LV;
    /// <summary>
    /// Level; every constructor here sets it to 1.
    /// </summary>
    public int LV { get { return _LV; } set { _LV = value; } }

    //升级消耗
    private ObscuredInt _CostXYC;
    /// <summary>
    /// Upgrade cost; the values here range from 120 to 9999.
    /// </summary>
    public int CostXYC { get { return _CostXYC; } set { _CostXYC = value; } }

    //神器的品阶（共5阶）
    private ObscuredInt _JieJi;
    /// <summary>
    /// Tier, 1 to 5 according to its comment; the subclasses here use 1, 2, 3 and 5, and 5 appears
    /// only on shengQi_ShengLongXiangLian_Class.
    /// </summary>
    public int JieJi { get { return _JieJi; } set { _JieJi = value; } }

    //抽到这个神器的权重
    private ObscuredInt _QuanZhong;
    /// <summary>
    /// Draw weight; the weights here total 321, so a weight of 20 is about 6.2 percent of that
    /// total.
    /// </summary>
    public int QuanZhong { get { return _QuanZhong; } set { _QuanZhong = value; } }
}

// 光之圣剑
public class shengQi_GuangZhiShengJian_Class : BaseShengQiClass
{
    /// <summary>
    /// Tier 3 with weight 14; like every subclass below, the constructor only assigns the seven
    /// properties through the obscuring setters.
    /// </summary>
    public shengQi_GuangZhiShengJian_Class()
    {
        Name = "光之圣剑";
        Description = "传说为神圣欧拉的佩剑，拥有无穷神圣的力量。";
        BianHao = 0;
        LV = 1;
        CostXYC = 340;
        JieJi = 3;
        QuanZhong = 14;
    }
}

// 魔之圣剑
public class shengQi_MoZhiShengJian_Class : BaseShengQiClass
{
    public shengQi_MoZhiShengJian_Class()
    {
        Name = "魔之圣剑";
        Description = "蕴含无限魔能之圣剑。";
        BianHao = 1;
        LV = 1;
        CostXYC = 310;
        JieJi = 2;
        QuanZhong = 20;
    }
}
// 火焰圣剑
public class shengQi_HuoYanShengJian_Class : BaseShengQiClass
{
    public shengQi_HuoYanShengJian_Class()
    {
        Name = "火焰圣剑";
        Description = "附有无尽烈焰的圣剑。";
        BianHao = 2;
        LV = 1;
        CostXYC = 280;
        JieJi = 2;
        QuanZhong = 20;
    }
}
// 冰霜圣剑
public class shengQi_BingShuangShengJian_Class : BaseShengQiClass
{
    public shengQi_BingShuangShengJian_Class()
    {
        Name = "冰霜圣剑";
        Description = "内核镶嵌一部分永恒冰凌的冰之圣剑。";
        BianHao = 3;
        LV = 1;
        CostXYC = 230;
        JieJi = 2;
        QuanZhong = 20;
    }
}

// 丰收之叶
public class shengQi_FengShouZhiYe_Class : BaseShengQiClass
{
    public shengQi_FengShouZhiYe_Class()
    {
        Name = "丰收之叶";
        Description = "能带来丰收的神奇叶子。";
        BianHao = 4;
        LV = 1;
        CostXYC = 270;
        JieJi = 2;
        QuanZhong = 20;
    }
}

// 大魔法帽
public class shengQi_DaMoFaMao_Class : BaseShengQiClass
{
    public shengQi_DaMoFaMao_Class()
    {
        Name = "大魔法帽";
        Description = "据说曾是大法师的帽子，但大法师否认了这一点。";
        BianHao = 5;
        LV = 1;
        CostXYC = 270;
        JieJi = 2;
        QuanZhong = 20;
    }
}
// 黄金之心
public class shengQi_HuangJinZhiXin_Class : BaseShengQiClass
{
    public shengQi_HuangJinZhiXin_Class()
    {
        Name = "黄金之心";
        Description = "传奇造物黄金巨人的核心！";
        BianHao = 6;
        LV = 1;
        CostXYC = 270;
        JieJi = 2;
        QuanZhong = 20;
    }
}
// 红龙之心
public class shengQi_HongLongZhiXin_Class : BaseShengQiClass
{
    public shengQi_HongLongZhiXin_Class()
    {
        Name = "红龙之心";
        Description = "由传奇生物红龙的心脏制作而成，能源源不断地提升力量！";
        // Its cost of 700 is the highest outside tier 5, and its weight of 5 is the lowest nonzero
        // weight.
        BianHao = 7;
        LV = 1;
        CostXYC = 700;
        JieJi = 3;
        QuanZhong = 5;
    }
}
// 摄取之爪
public class shengQi_SheQuZhiZhua_Class : BaseShengQiClass
{
    public shengQi_SheQuZhiZhua_Class()
    {
        Name = "摄取之爪";
        Description = "贪食蛙王的爪子，可以摄取抓到的一切。";
        BianHao = 8;
        LV = 1;
        CostXYC = 500;
        JieJi = 3;
        QuanZhong = 13;
    }
}
// 钢炼拳套
public class shengQi_GangLianQuanTao_Class : BaseShengQiClass
{
    public shengQi_GangLianQuanTao_Class()
    {
        Name = "钢炼拳套";
        Description = "由大锻造师艾克参照钢铁巨像的巨拳制造而成。";
        BianHao = 9;
        LV = 1;
        CostXYC = 310;
        JieJi = 3;
        QuanZhong = 10;
    }
}
// 光之匕首
public class shengQi_GuangZhiBiShou_Class : BaseShengQiClass
{
    public shengQi_GuangZhiBiShou_Class()
    {
        Name = "光之匕首";
        Description = "带有圣光力量的匕首。";
        BianHao = 10;
        LV = 1;
        CostXYC = 180;
        // The four tier-1 daggers, BianHao 10 to 13, share weight 33, the largest, while their
        // costs fall from 180 to 120.
        JieJi = 1;
        QuanZhong = 33;
    }
}
// 魔之匕首
public class shengQi_MoZHiBiShou_Class : BaseShengQiClass
{
    public shengQi_MoZHiBiShou_Class()
    {
        Name = "魔之匕首";
        Description = "带有魔能力量的匕首。";
        BianHao = 11;
        LV = 1;
        CostXYC = 160;
        JieJi = 1;
        QuanZhong = 33;
    }
}
// 焰之匕首
public class shengQi_YanZhiBiShou_Class : BaseShengQiClass
{
    public shengQi_YanZhiBiShou_Class()
    {
        Name = "焰之匕首";
        Description = "带有烈焰力量的匕首。";
        BianHao = 12;
        LV = 1;
        CostXYC = 150;
        JieJi = 1;
        QuanZhong = 33;
    }
}
// 冰之匕首
public class shengQi_BingZhiBiShou_Class : BaseShengQiClass
{
    public shengQi_BingZhiBiShou_Class()
    {
        Name = "冰之匕首";
        Description = "带有冰霜力量的匕首。";
        BianHao = 13;
        LV = 1;
        CostXYC = 120;
        JieJi = 1;
        QuanZhong = 33;
    }
}
// 力量巨剑
public class shengQi_LiLiangJvJian_Class : BaseShengQiClass
{
    public shengQi_LiLiangJvJian_Class()
    {
        Name = "力量巨剑";
        Description = "弗尔大帝手持这把力量巨剑，带领军队战无不胜，征服了西方大陆。";
        BianHao = 14;
        LV = 1;
        CostXYC = 390;
        JieJi = 3;
        // Weight 9 is the second-lowest nonzero weight, after the 5 of
        // shengQi_HongLongZhiXin_Class.
        QuanZhong = 9;
    }
}
// 黄金权杖
public class shengQi_HuangJinQuanZhang_Class : BaseShengQiClass
{
    public shengQi_HuangJinQuanZhang_Class()
    {
        Name = "黄金权杖";
        Description = "传奇炼金师（法师？）梅肯的权杖，能将东西变成黄金。";
        BianHao = 15;
        LV = 1;
        CostXYC = 370;
        JieJi = 3;
        QuanZhong = 18;
    }
}
// 圣龙项链
public class shengQi_ShengLongXiangLian_Class : BaseShengQiClass
{
    public shengQi_ShengLongXiangLian_Class()
    {
        Name = "圣龙项链";
        Description = "用圣空龙龙鳞制成的项链，拥有无穷无尽的能量。";
        BianHao = 16;
        LV = 1;
        CostXYC = 9999;
        JieJi = 5;
        // The only zero weight among these relics; it comes with the largest cost and the only
        // tier 5.
        QuanZhong = 0;
    }
}
