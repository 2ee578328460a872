/*
 * Holds the per-soldier state that the skill classes read and change: the soldier's levels,
 * attack, attack interval, gold and resource costs, hired flag, trait skill, up to four skills and
 * a weight. Each number is kept in an obscured backing field and exposed through a property of the
 * plain type, which converts implicitly in both directions. Subclass constructors set the starting
 * values. Skill effects then change ATK and AttCD through these properties.
 */
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary> 士兵类的模板 </summary>
public class BaseSoldierClass
{
    private string _Name;
    public string Name { get { return _Name; } set { this._Name = value; } }

    private string _Description;
    public string Description { get { return _Description; } set { this._Description = value; } }


    /// <summary>
    /// LV is read by several skills as a multiplier. Skill_YongDongZhiXin_Class also compares it
    /// for an exact match against 70.
    /// </summary>
    private ObscuredInt _LV;
    public int LV { get { return _LV; } set { _LV = value; } }

    private ObscuredLong _ATK;
    public long ATK { get { return _ATK; } set { _ATK = value; } }

    private ObscuredDouble _AttCD;
    public double AttCD { get { return _AttCD; } set { _AttCD = value; } }

    /// <summary> 花费黄金获取该士兵 </summary>
    private ObscuredLong _costGold_GuYong;
    public long costGold_GuYong { get { return _costGold_GuYong; } set { this._costGold_GuYong = value; } }

    /// <summary>
    /// AddATK_LV and costAttCD_LV start at 1 in every soldier constructor in this document.
    /// Skill_YeHun_Class weighs the two against each other to set its trigger chance.
    /// </summary>
    private ObscuredInt _AddATK_LV;
    public int AddATK_LV { get { return _AddATK_LV; } set { _AddATK_LV = value; } }

    private ObscuredInt _costAttCD_LV;
    public int costAttCD_LV { get { return _costAttCD_LV; } set { _costAttCD_LV = value; } }

    /// <summary> 攻击力每级增加多少 </summary>
    private ObscuredLong _AddHowATK;
    public long AddHowATK { get { return _AddHowATK; } set { this._AddHowATK = value; } }

    /// <summary> 当前提升攻击力需要花费的黄金数量 </summary>
    private ObscuredLong _costGold_AddATK;
    public long costGold_AddATK { get { return _costGold_AddATK; } set { this._costGold_AddATK = value; } }


    private ObscuredLong _costGold_costAttCD;
    public long costGold_costAttCD { get { return _costGold_costAttCD; } set { this._costGold_costAttCD = value; } }

    /// <summary> 该士兵需要的资源类型 </summary>
    private ObscuredInt _ziYuan;
    public int ziYuan { get { return _ziYuan; } set { this._ziYuan = value; } }




    /// <summary> 花费资源获取该士兵 </summary>
    private ObscuredLong _costZiYuan_GuYong;
    public long costZiYuan_GuYong { get { return _costZiYuan_GuYong; } set { this._costZiYuan_GuYong = value; } }

    private ObscuredLong _costZiYuan_AddATK;
    public long costZiYuan_AddATK { get { return _costZiYuan_AddATK; } set { this._costZiYuan_AddATK = value; } }

    private ObscuredLong _costZiYuan_costAttCD;
    public long costZiYuan_costAttCD { get { return _costZiYuan_costAttCD; } set { this._costZiYuan_costAttCD = value; } }


    /// <summary> 是否已雇佣该士兵 </summary>
    private ObscuredBool _isBeGuYong;
    public bool isBeGuYong { get { return _isBeGuYong; } set { this._isBeGuYong = value; } }

    /// <summary>
    /// Some subclasses never assign TeXing, such as soldier_bingZhiNvEr_Class and
    /// soldier_fuErDaDi_Class, so it can be null.
    /// </summary>
    private BaseSkillClass _TeXing;
    public BaseSkillClass TeXing { get { return _TeXing; } set { this._TeXing = value; } }

    /// <summary>
    /// Starts as four null slots that subclasses fill from index 0 upward, so callers must test a
    /// slot for null, as Skill_ZhunXinYiJi_Class does for index 1. The setter can replace the array
    /// with one of any length.
    /// </summary>
    private BaseSkillClass[] _Skills = new BaseSkillClass[4];
    public BaseSkillClass[] Skills { get { return _Skills; } set { _Skills = value; } }

    /// <summary> 权重 </summary>
    private ObscuredInt _QuanZhong;
    public int QuanZhong { get { return _QuanZhong; } set { this._QuanZhong = value; } }
}
