/*
 * Runs callbacks after a delay in seconds, driven by one Timer GameObject that is created on first
 * use and polls DateTime.Now in Update. Wait queues an entry in mAdd. Each frame, Update merges
 * mAdd into mWait, fires and drops every due entry, and carries the rest forward through mSave.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 定时器。确切地说不是时间轴,而是 等待一段时间后回调  的工具。提供了静态的Wait方法调用。
/// </summary>
class Timer : MonoBehaviour
{
    private static Timer mTimer;
    private List<TimerData> mWait = new List<TimerData>();
    private List<TimerData> mSave = new List<TimerData>();
    private List<TimerData> mAdd = new List<TimerData>();

    public void Add(double time, TimerHandle func)
    {
        TimerData timerData = new TimerData();
        // Seconds become 100 ns ticks, so Wait(1.2) comes due about 12,000,000 ticks after now; a
        // non-positive sum becomes long.MaxValue, which never comes due.
        long trigger = DateTime.Now.Ticks + (long)(time * 10000000);
        timerData.time = trigger > 0 ? trigger : long.MaxValue;
        timerData.func = func;
        mAdd.Add(timerData);
    }

    void Update()
    {
        // Entries added during the loop, including those added by callbacks, go to the fresh mAdd
        // list, so mWait is never changed while it is being iterated.
        mWait.AddRange(mAdd);
        mAdd = new List<TimerData>();
        if (mWait.Count == 0) return;
        foreach (var item in mWait)
        {
            if (DateTime.Now.Ticks > item.time)
            {
                try
                {
                    if (item.func != null) item.func();
                }
                catch (Exception e) { Debug.LogError(e); }
            }
            else
            {
                mSave.Add(item);
            }
        }

        mWait = mSave;
        mSave = new List<TimerData>();
    }

    /// <summary>
    /// 等待指定时间后调用Func指定的方法
    /// </summary>
    /// <param name="time">指定的时间，单位:s,可含小数</param>
    /// <param name="func">回调方法</param>
    public static void Wait(double time, TimerHandle func)
    {
        if (mTimer == null) Init();
        mTimer.Add(time, func);
    }

    private static void Init()
    {
        mTimer = (new GameObject("Timer")).AddComponent<Timer>();
    }
}
