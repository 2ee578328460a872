/*
 * Picks a random index from a list of integer weights, each index's chance proportional to its
 * weight.
 */
using System.Collections.Generic;
using UnityEngine;

public class QuanZhongClass {
    public static int theOne_QuanZhong(List<int> theList)//最后sum要的是随机生成，[1,n]
    {
        // An empty list returns -1, which callers have to treat as no pick.
        if (theList.Count <= 0)
        {
            Debug.Log("QuanZhongClass_theList.length is less than 1");
            return -1;
        }

        int The_One = -1;

        int SumQuanZhong = 0;//计算词条总权重
        // 计算词条总权重
        for (int i = 0; i < theList.Count; i++)
        {
            SumQuanZhong += theList[i];//计算theList数组中的总数
        }

        //词条随机
        int randomIndex = 0;
		// Random.Range with ints excludes the max, so the +1 makes the roll uniform over
		// 1..SumQuanZhong.
		randomIndex = Random.Range(1, SumQuanZhong + 1);//包含右边界值，但不从0开始

        int nowSumQuanZhong = 0;
        // The loop walks the running total and returns the first index whose total reaches the
        // roll. With weights [2,3,5] the sum is 10, and a roll of 4 passes index 0 (total 2) and
        // stops at index 1 (total 5), so index 1 wins 3 rolls in 10. If no running total reaches
        // the roll, -1 is returned.
        for (int i = 0; i < theList.Count; i++)
        {
            nowSumQuanZhong += theList[i];
            if (randomIndex <= nowSumQuanZhong)
            {
                The_One = i;
                break;
            }
        }

        return The_One;
    }
}
