using System;

/// <summary>
/// 伤害排行的一条：哪个士兵，造成了多少伤害。由 C_Book.DamPaiHang_PaiXu 填写并排序，伤害高的排在前面。
/// </summary>
public class DamageElement : IComparable<DamageElement>
{
    public string soliderName;      //士兵名字
    public double damage;           //排序用的伤害（b + 零头/1e9）
    public string damageString;     //显示用的伤害
    public int index;               //名次，从1开始
    public float damagePercent;     //相对第一名的比例，0~1000

    //伤害高的在前
    public int CompareTo(DamageElement other)
    {
        return other.damage.CompareTo(damage);
    }
}
