/*
 * Drives the game's recurring clocks and soldier damage. Start launches two self-rescheduling
 * one-second Timer.Wait loops: one increments GameTime on the shared C_Date.Instance, the other
 * counts eventTime down and, at zero, resets it, runs eventHappen and saves. Each soldier index
 * attacks on its own loop timed by its AttCD. Each hit scales ATK by a resource multiplier and
 * boss modifiers, clamps it, deals it through C_Client and then runs the skill checks. Static
 * helpers pick a soldier by weight, raise ATK, or shorten AttCD.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class C_Server : MonoBehaviour
{
    /// <summary>
    /// Damage cap: any computed ATK above this or below zero is replaced by it.
    /// </summary>
    private const long MAX_VALUE = 9000000000000000000L;

    void Start()
    {
        GameAddTime();
        timeToTimeEvent();
    }
    /// <summary>
    /// The callback schedules the next call, so GameTime keeps rising by one each second.
    /// </summary>
    void GameAddTime()
    {
        Timer.Wait(1, () =>
        {
            C_Date.Instance.GameTime += 1;
            GameAddTime();
        });
    }

    public static void toAttack(int x)
    {
        timeToTime_Attack(x);
    }
    static void timeToTime_Attack(int x)
    {
        // AttCD is read again on every cycle, so a change made by change_AttCD applies from the
        // next wait.
        Timer.Wait(C_Date.Instance.Soldiers[x].AttCD, () =>
        {
            Attack_soilder(x);
            timeToTime_Attack(x);
        });
    }
    /// <summary>
    /// Deals one hit without starting a repeating loop.
    /// </summary>
    public static void oneAttack(int x)
    {
        Attack_soilder(x);
    }
    static void Attack_soilder(int x)
    {        
        long ATK;        
        // The multiplier is picked by the soldier's ziYuan; for example, ATK 100 times 1.5 gives
        // 150, truncated toward zero by the cast.
        ATK = (long)(C_Date.Instance.Soldiers[x].ATK * C_Date.Instance.ATK_CanShu[C_Date.Instance.Soldiers[x].ziYuan]);

      

        if(ATK > MAX_VALUE || ATK<0 )
        {
            ATK = MAX_VALUE;
        }

        //冲拜流战斗力加成
        if ((int)(C_Date.Instance.which_ChongBai) == 3 &&  C_Date.Instance.Soldiers[x].ziYuan==3)
        {
            // Adds 1% of resource 3 as extra damage with no soldier index; for example, 5000 gives
            // 50.
            long lieYanDam = (long)((long)(C_Date.Instance.ZiYuans[3]) * 0.01);
            C_Client.change_Both(lieYanDam);
            C_Client.show_SkillTxt(x, LanguageUtils.GetTranslation("烈焰！")+"<color=#ff0000>"+lieYanDam.ToString()+"</color>");
        }


        //--效果------   
        switch ((int)(C_Date.Instance.WhichBOSS)) {
            //鬼女
            case 2:
                // Bosses 2 and 3 give the same 30% boost to these four soldier names; for example,
                // 200 becomes 260.
                if (C_Date.Instance.Soldiers[x].Name == "小人冰魂使" || 
                    C_Date.Instance.Soldiers[x].Name == "小人风战士" || 
                    C_Date.Instance.Soldiers[x].Name == "小人火剑士" || 
                    C_Date.Instance.Soldiers[x].Name == "小人魔导士") {
                        ATK =(long)( ATK * 1.3);
                    }                       
            break;
            //雪女
            case 3:
                if (C_Date.Instance.Soldiers[x].Name == "小人冰魂使" || 
                    C_Date.Instance.Soldiers[x].Name == "小人风战士" || 
                    C_Date.Instance.Soldiers[x].Name == "小人火剑士" || 
                    C_Date.Instance.Soldiers[x].Name == "小人魔导士") {
                        ATK =(long)( ATK * 1.3);
                    }
                
            break;
            //魔术士
            case 5:
                if (C_Date.Instance.Soldiers[x].ziYuan ==1){
                    // Range(0,100) returns 0–99, so this succeeds 5% of the time.
                    if(UnityEngine.Random.Range(0,100)<5){
                        C_pan_ZiYuan.changeZiYuan(1,20);
                    }
                }
                
            break;
            //布鲁士
            case 6:
                if(C_Date.Instance.Soldiers[x].ziYuan != 4 ){
                    ATK = (long)(ATK * 0.9);
                }
            break;
            //冰骑士
            case 11:
                if(C_Date.Instance.Soldiers[x].ziYuan == 3 ){
                    ATK = (long)(ATK * 0.2);
                }
            break;
            // ziYuan 3 keeps 3%, ziYuan 4 doubles and every other ziYuan halves; for example, 1000
            // becomes 30, 2000 or 500.
            case 15:
                if(C_Date.Instance.Soldiers[x].ziYuan == 3 ){
                    ATK = (long)(ATK * 0.03);
                }else if(C_Date.Instance.Soldiers[x].ziYuan == 4 ){
                    ATK = ATK * 2;
                }else{
                    ATK = (long)(ATK * 0.5);
                }
            break;
        }
        //效果      

        
        if (ATK > MAX_VALUE || ATK < 0) {
            ATK = MAX_VALUE;
        }


        // Damage is applied only after the second clamp, because boss multipliers such as doubling
        // can push ATK past the cap; the skill checks then follow in this order.
        C_Client.change_Both(ATK,x);

        ////////////////////技能////////////////////
        C_SpellSkill.toCheckSkill_Attack(x);

        C_SpellSkill.toCheckSkill_Attack_common(x);

        //对应圣器技能
        C_ShengQi_Skill.toCheckShengQiSkill_Attack(x);
    }

    //点屏幕攻击
    public static void Attack_u()
    {
        long ATK = C_Date.Instance.ATK_u;
        C_Client.change_Both(ATK);
    }

    //冲拜效果
    public static void Effect_ChongBai()
    {
    }

    void timeToTimeEvent()
    {
        Timer.Wait(1, () =>
        {
            C_Date.Instance.eventTime -= 1;
            if (C_Date.Instance.eventTime <= 0)
            {
                // Integer Range excludes its maximum, so the next event comes after 2000–2199
                // ticks.
                int newEventTime = UnityEngine.Random.Range(2000, 2200);
                C_Date.Instance.eventTime = newEventTime;

                eventHappen();
                // Saves right after each event, so its reward is stored.
                C_SaveLoad.toSaveGame(false, false);
            }
            timeToTimeEvent();
        });
    }

    //事件
    void eventHappen()
    {
        event_Wind();
    }
    //0 晴天
    void event_Sun() {
        int addHow = UnityEngine.Random.Range(1, 10);
        // Adds one point per 1800 ticks of GameTime; for example, GameTime 3600 adds 2 on top of
        // the 1–9 base.
        addHow += (int)(C_Date.Instance.GameTime) / 1800;
        for(int i=0;i<C_Date.Instance.Soldiers.Count;i++){//给所有士兵一个攻击力
            C_pan_Soldier.public_addATK(i,addHow);
        }     
        C_Client.show_littleNews("阳光普照，所有士兵获得 {0} 攻击力", "<color=#9400D3>"+addHow.ToString()+"</color>");
    }

    //1 微风降临
    void event_Wind()
    {
        // Gives 7–13 clovers, because the upper bound is excluded.
        int x = UnityEngine.Random.Range(7, 14);
        C_pan_XingYunCao.changeXingYunCao(x);

        C_Client.show_littleNews("微风轻抚，你获得了 {0} 幸运草", "<color=#9400D3>"+x.ToString()+"</color>");
    }

    //通过该比概率 选择士兵
    public static int choose_random_man()
    {
        // Weights are added in soldier order, so the returned position is a valid index into
        // Soldiers.
        List<int> QUANZHONG_ROOT = new List<int>();
        for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
        {
            QUANZHONG_ROOT.Add(C_Date.Instance.Soldiers[i].QuanZhong);
        }
        int who = QuanZhongClass.theOne_QuanZhong(QUANZHONG_ROOT);//权重
        return who;
    }

    //改变士兵ATK 第几个士兵 以及  numoffer百分比 1%
    public static void change_ATK(int who, double howDouble)
    {
        long addHow;
        addHow = (long)(C_Date.Instance.Soldiers[who].ATK * howDouble);
        if (addHow <= 0)
        {
            // The floor of 1 means a low ATK or a tiny percentage still raises ATK.
            addHow = 1;//最小1
        }
        C_pan_Soldier.public_addATK(who, addHow);
    }

    //改变Soldier的ATTCD 第几个士兵 以及  numoffer百分比 1%
    public static void change_AttCD(int who, double howDouble)
    {
        BaseSoldierClass soldier = C_Date.Instance.Soldiers[who];
        // Removes the rounded fraction; for example, AttCD 1.0 with 0.05 becomes 0.95.
        soldier.AttCD -= theFourLittleNum(soldier.AttCD * howDouble);

        // 0.02 is the lowest AttCD, which limits how often the attack loop can fire.
        if (soldier.AttCD < 0.02)
        {
            soldier.AttCD = 0.02;//最小 目前以小数点的
        }
        //刷新UI
        C_pan_Soldier.showSoldierDate(who);
    }

    //保留4位小数函数
    static double theFourLittleNum(double anum)
    {
        // Truncates toward zero rather than rounding; for example, 0.123456 gives 0.1234.
        return (int)(anum * 10000) * 0.0001;
    }
}
