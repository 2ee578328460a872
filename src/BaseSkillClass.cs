/*
 * Holds what every skill carries: name, description, unlocking soldier level and a trigger-mode
 * flag. Subclasses set these in their constructors and add static SkillEffect methods.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// 每个技能的基础类，具体技能继承此类
/// </summary>
public class BaseSkillClass
{
    private string _SkillName;
    private string _SkillDescription;
    /// <summary>
    /// Obscured types keep these values encoded in memory; the int and bool properties convert
    /// implicitly on every read and write.
    /// </summary>
    private ObscuredInt _UnlockLV;
    private ObscuredBool _HaveFaDong; // 技能发动，用于判断该技能的发动方式。

    /// <summary>
    /// 技能名字
    /// </summary>
    public string SkillName
    {
        get { return this._SkillName; }
        set { this._SkillName = value; }
    }
    /// <summary>
    /// 技能描述
    /// </summary>
    public string SkillDescription
    { 
        get { return this._SkillDescription; }
        set { this._SkillDescription = value; }
    }
    /// <summary>
    /// 技能解锁士兵等级
    /// </summary>
    public int UnlockLV
    {
        get { return this._UnlockLV; }
        set { this._UnlockLV = value; }
    }
    /// <summary>
    /// 技能发动，用于判断该技能的发动方式。
    /// 被动技false，主动(200%)技能true。
    /// </summary>
    public bool HaveFaDong
    { 
        get { return this._HaveFaDong; }
        set { this._HaveFaDong = value; }
    }
}
