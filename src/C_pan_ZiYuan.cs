/*
 * Runs the six resource buildings. Each frame it advances a timer per building, and when a
 * building's ProduceCD is reached it adds level-based output to C_Date.Instance.ZiYuans. A build
 * click spends gold and, for buildings tied to a resource, that resource too, then raises the
 * level and both prices. All game state lives in C_Date.Instance. The static Text arrays filled in
 * Start let the static methods redraw counts, levels and prices, so Start must run before those
 * methods. A Buildings_name_ziYuan value of 6 marks a building that costs gold only.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class C_pan_ZiYuan : MonoBehaviour
{
    //资源数量 0面包1钢铁2冰霜3烈焰4魔能5神圣
    public Text[] txt_ZiYuans_public = new Text[6];
    private static Text[] txt_ZiYuans = new Text[6];
    //建筑等级 0面包坊1钢铁厂2冰霜之屋3烈焰之房4魔能之居5圣所
    public Text[] txt_Buildings_LV_public = new Text[6];
    private static Text[] txt_Buildings_LV = new Text[6];
    //建造花费 金币
    public Text[] txt_Buildings_price_gold_public = new Text[6];
    private static Text[] txt_Buildings_price_gold = new Text[6];
    //建造花费 资源（只花金币的建筑隐藏）
    public Text[] txt_Buildings_price_ziYuan_public = new Text[6];
    private static Text[] txt_Buildings_price_ziYuan = new Text[6];

    /// <summary>
    /// Per-component timers; each resets to 0 after every tick, even for a level-0 building that
    /// produces nothing.
    /// </summary>
    private float[] produceTime = new float[6];//每座建筑距上次生产过了多久

    void Start()
    {
        firstSet();
        goShow();
    }

    private void firstSet()
    {
        for (int i = 0; i < 6; i++)
        {
            txt_ZiYuans[i] = txt_ZiYuans_public[i];
            txt_Buildings_LV[i] = txt_Buildings_LV_public[i];
            txt_Buildings_price_gold[i] = txt_Buildings_price_gold_public[i];
            txt_Buildings_price_ziYuan[i] = txt_Buildings_price_ziYuan_public[i];
            produceTime[i] = 0;
        }
    }

    public void goShow()
    {
        Timer.Wait(0.001f, () =>    //等C_Client初始化完数据再显示
        {
            show_ZiYuans();
            for (int i = 0; i < 6; i++)
            {
                show_Building(i);
            }
        });
    }

    void Update()
    {
        if (C_Date.Instance == null)
        {
            return;
        }
        //每座建筑按自己的生产间隔生产，0级不生产
        for (int i = 0; i < 6; i++)
        {
            produceTime[i] += Time.deltaTime;
            // Reaching the cooldown resets the timer to 0 and drops any overshoot, so each
            // building produces at most once per frame; with CD 1.0, a timer at 0.9 and a 0.3 s
            // frame, it fires at 1.2 and restarts from 0.
            if (produceTime[i] >= C_Date.Instance.ProduceCD[i])
            {
                produceTime[i] = 0;
                if (C_Date.Instance.Buildings[i] > 0)
                {
                    toProduceZiYuan(i, C_Date.Instance.Buildings[i]);
                }
            }
        }
    }

    //增加（负数为减少）资源
    public static void changeZiYuan(int which, long how)
    {
        long now = C_Date.Instance.ZiYuans[which];
        // Only gains are capped: if the sum passes 9e18 or wraps negative, the count is set to
        // 9e18. Losses are added as given with no lower bound, so 5 plus -10 stores -5.
        if (how > 0 && (now + how > 9000000000000000000 || now + how < 0))
        {
            C_Date.Instance.ZiYuans[which] = 9000000000000000000;
        }
        else
        {
            C_Date.Instance.ZiYuans[which] = now + how;
        }
        show_ZiYuans();
    }

    //建筑收获一次：产量=等级*资源参数*(1+每50级加成)，冰霜、烈焰每50级+1%，其余+10%
    public static void toProduceZiYuan(int which, int level)
    {
        if (level <= 0)
        {
            return;
        }
        double jiaCheng = 0.1;
        if (which == 2 || which == 3)
        {
            jiaCheng = 0.01;
        }
        // level / 50 is integer division, so the bonus steps every 50 levels: at level 120 with 参数
        // 10, building 0 gives 120*10*(1+2*0.1)=1440, and building 2 gives 120*10*1.02=1224.
        long how = (long)(level * (float)C_Date.Instance.ZiYuan_CanShu * (1 + (level / 50) * jiaCheng));
        if (how <= 0)
        {
            return;
        }
        changeZiYuan(which, how);
        C_SpellSkill.toCheckSkill_ZiYuan_common(which, how);
    }

    //建筑等级+1，不花钱（读档、崇拜、技能用）
    public static void toBuild(int x)
    {
        // Makes no cost check; click_Build charges before calling it.
        C_Date.Instance.Buildings[x]++;
        UpLvAddCost(x);
        show_Building(x);
    }

    //按钮 建造建筑x：花金币和资源
    public void click_Build(int x)
    {
        int whichZiYuan = C_Date.Instance.Buildings_name_ziYuan[x];
        long costGold = C_Date.Instance.Buildings_price_gold[x];
        long costZiYuan = C_Date.Instance.Buildings_price_ziYuan[x];
        // For a gold-only building whichZiYuan is 6, so ZiYuans is read at index 6 here; that slot
        // is only compared and never spent.
        if (C_Date.Instance.Gold >= costGold && C_Date.Instance.ZiYuans[whichZiYuan] >= costZiYuan)
        {//如果金钱够，并且资源也够
            C_Client.cost_Gold(costGold);
            if (whichZiYuan < 6)//6为只花金币
            {
                C_pan_ZiYuan.changeZiYuan(whichZiYuan, -1 * costZiYuan);
            }
            toBuild(x);
        }
        else
        {
            // Names each short currency in turn, so if both are short the message lists gold, then
            // the resource name, then 不足。
            string xxNews = "";
            if (C_Date.Instance.Gold < costGold)
            {
                xxNews += LanguageUtils.GetTranslation("金币") + " ";
            }
            if (C_Date.Instance.ZiYuans[whichZiYuan] < costZiYuan)
            {
                xxNews += LanguageUtils.GetTranslation(C_pan_GuYong.returnTheZiYuanName(whichZiYuan));
            }
            xxNews += LanguageUtils.GetTranslation("不足。");
            C_Client.show_littleNews(xxNews);
        }
    }

    //涨价：金币+15%（同佣兵升级），资源+6.5%至少+1
    private static void UpLvAddCost(int x)
    {
        long price = C_Date.Instance.Buildings_price_gold[x];
        // Gold rises by a truncated 15%: 1000 becomes 1150, but 6 stays 6 because 0.9 truncates to
        // 0. A result at or past 9e18, or one that wraps negative, is pinned at 9e18.
        long g = (long)(price * 0.15);
        if (price + g < 9000000000000000000 && price + g >= 0)
        {
            C_Date.Instance.Buildings_price_gold[x] = price + g;
        }
        else
        {
            C_Date.Instance.Buildings_price_gold[x] = 9000000000000000000;
        }
        if (C_Date.Instance.Buildings_name_ziYuan[x] < 6)
        {
            long priceZiYuan = C_Date.Instance.Buildings_price_ziYuan[x];
            // The resource price always rises by at least 1: 10 becomes 11 because 0.65 truncates
            // to 0 and is raised to 1, and 1000 becomes 1065.
            long z = (long)(priceZiYuan * 0.065);
            if (z <= 0)
            {
                z = 1;
            }
            C_Date.Instance.Buildings_price_ziYuan[x] = priceZiYuan + z;
        }
    }

    private static void show_ZiYuans()
    {
        for (int i = 0; i < 6; i++)
        {
            txt_ZiYuans[i].text = String.Format("{0:N0}", (long)C_Date.Instance.ZiYuans[i]);
        }
    }

    private static void show_Building(int x)
    {
        txt_Buildings_LV[x].text = LanguageUtils.GetTranslation("等级") + " " + C_Date.Instance.Buildings[x];
        // The 0,0 pattern groups digits and shows at least two of them, so a price of 5 displays
        // as 05.
        txt_Buildings_price_gold[x].text = String.Format("{0:0,0}", (long)C_Date.Instance.Buildings_price_gold[x]);
        if (C_Date.Instance.Buildings_name_ziYuan[x] < 6)
        {
            txt_Buildings_price_ziYuan[x].text = String.Format("{0:0,0}", (long)C_Date.Instance.Buildings_price_ziYuan[x]);
            txt_Buildings_price_ziYuan[x].gameObject.SetActive(true);
        }
        else
        {
            txt_Buildings_price_ziYuan[x].gameObject.SetActive(false);
        }
    }
}
