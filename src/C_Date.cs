/*
 * Holds one game's state in a static singleton. InitInstance creates Instance, alwayMustFirstSet
 * builds the fixed catalogs (starting soldier, mercenary list, artifact list, building price
 * tables), and firstSet resets the per-run values to their starting amounts. Most numbers use
 * Anti-Cheat Toolkit obscured types, which keep values encoded in memory and convert implicitly to
 * and from plain ints, longs, floats and doubles. alwayMustFirstSet reads through Instance, so
 * InitInstance must run first. firstSet replaces guYongs, Soldiers and ShengQis_All with empty
 * lists, so those catalogs are filled only if alwayMustFirstSet runs after it.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class C_Date
{
    #region 游戏数据类
    public ObscuredInt isNewBanBen = 0;
    public ObscuredInt isGameEnd = 0;           //1为游戏已经结束
    public ObscuredBool isWin = false;         //1为赢
    public ObscuredInt haveShangChuanPaiHang = 0;//为0则上传 1为不上传

    /// <summary>
    /// This is only the value before firstSet, which lowers HP to 1000000.
    /// </summary>
    public ObscuredLong HP = 90000000000000  ;
    public ObscuredInt eventTime = 1800;     //30分钟后弹出广告
    public ObscuredInt TongGuanCiShu = 0;
    public ObscuredInt TongGuanCiShu_new = 0;
    public ObscuredInt WhichBOSS = 0;
    /// <summary>
    /// There are seven resource slots, one more than the six building arrays below.
    /// </summary>
    public ObscuredLong[] ZiYuans = new ObscuredLong[7];
    public ObscuredInt[] Buildings = new ObscuredInt[6];
    public ObscuredLong[] Buildings_price_gold = new ObscuredLong[6];
    public ObscuredInt[] Buildings_name_ziYuan = new ObscuredInt[6];
    public ObscuredLong[] Buildings_price_ziYuan = new ObscuredLong[6];
    /// <summary>
    /// alwayMustFirstSet reassigns these same six values.
    /// </summary>
    public ObscuredInt[] ProduceCD = { 3, 4, 7, 7, 11, 12 };
    public ObscuredLong Gold;               //游戏中唯一货币
    public ObscuredInt GameTime;
    public List<string> commonSkills = new List<string>();
    public string playerName;
    #endregion

    #region 参数放在一起有利于修改
    public ObscuredFloat ZiYuan_CanShu = 1;
    public ObscuredFloat Skill_CanShu = 1;
    public ObscuredFloat Gold_CanShu = 1;
    public ObscuredFloat GaiLv_CanShu = 1;
    public int diXiaoHao;
    public int showDamInSoldier;
    public int showDamInBOSS;
    public int showSkill;
    public ObscuredFloat GaiLv_SpellAgain = 1;
    public ObscuredInt howTianXuanZhiRenGetSQ = 0;
    /// <summary>
    /// There are seven multipliers, and firstSet resets every one of them to 1.
    /// </summary>
    public ObscuredDouble[] ATK_CanShu = { 1, 1, 1, 1, 1, 1, 1 };
    public int XYCsc_jieDuan;
    public ObscuredInt XingYunCao = 0;
    public ObscuredInt num_TianCiBaoXiang = 0;
    #endregion

    #region 限运车数据
    /// <summary>
    /// There are eleven entries, which firstSet zeroes by looping to Length, so resizing the array
    /// needs no change there.
    /// </summary>
    public ObscuredInt[] XYC_haveGuYong = new ObscuredInt[11];
    public ObscuredInt XYC_TVcd = 1800;
    public ObscuredInt XYC_HuangJinZhiXin = 0;
    /// <summary>
    /// 3600 * 24 = 86400, which is one day if counted in seconds like eventTime. firstSet sets it
    /// to 0 on its first call for this object.
    /// </summary>
    public ObscuredInt XYC_FXcd = 3600 * 24;
    public ObscuredInt XYC_ChongZhiDuoShao = 0;
    public ObscuredInt[] XYC_GouMaiJiLu = new ObscuredInt[17];
    public ObscuredInt[] XYC_FirstBuy = new ObscuredInt[5];
    #endregion

    #region 总结构
    public ObscuredInt which_ChongBai = -1;
    #endregion
    #region 存储使用数据类
    public int ifCanSave;
    public ObscuredInt isNewWorld = 1;
    public ObscuredInt isFirstGame = 0;
    public List<ObscuredInt> whichHaveGuYong = new List<ObscuredInt>();                           //儿子关于购买
    public List<ObscuredInt> howATKLv = new List<ObscuredInt>();                                  //儿子关于购买        
    public List<ObscuredInt> howAttCDLv = new List<ObscuredInt>();                                //儿子关于购买
    public List<ObscuredLong> howATK = new List<ObscuredLong>();                                  //儿子关于购买
    public List<ObscuredDouble> howAttCD = new List<ObscuredDouble>();                            //儿子关于购买
    public ObscuredLong dailyGiftTime = 0;
    //儿子关于购买
    public int Soldier_ShengJiBeiShu = 1;           //儿子关于购买
    public int ATK_u = 1;                           //儿子关于攻击力的选择购买

    public List<BaseSoldierClass> Soldiers = new List<BaseSoldierClass>();
    public ObscuredInt whatSkill_YuanGuHuoNiao_1;
    public ObscuredInt whatSkill_YuanGuHuoNiao_2;
    public List<Image> Soldier_imgs = new List<Image>();
    public List<BaseSoldierClass> guYongs = new List<BaseSoldierClass>();                         //存储所有的雇佣兵
    public List<Button> guYong_btns = new List<Button>();
    public List<BaseShengQiClass> ShengQis = new List<BaseShengQiClass>();                        //当前神器
    public List<Image> ShengQi_imgs = new List<Image>();                                          //当前神器图片
    public List<BaseShengQiClass> ShengQis_All = new List<BaseShengQiClass>();                    //所有神器
    /// <summary>
    /// Sized from Solider_Count, which is 41 here because static field initializers run before
    /// instance field initializers. That matches the 41 mercenaries added by firstSetGuYong.
    /// </summary>
    public ObscuredInt[] whatSoldierSkill = new ObscuredInt[Solider_Count];                       //保存技能点
    public bool isStartError = false;                                                             //是否被其他页面干扰了
    public ObscuredInt howJinHuaMingEr = 0;
    public List<long> DamPaiHang_One = new List<long>();
    public List<long> DamPaiHang_Two = new List<long>();
    #endregion


    /// <summary>
    /// Set by InitInstance. alwayMustFirstSet reads through it, so it must not be null by then.
    /// </summary>
    public static C_Date Instance;                      //游戏数据类
    /// <summary>
    /// Equals the number of entries firstSetGuYong adds to guYongs (41).
    /// </summary>
    public static int Solider_Count = 41;

    public bool ifCanAutoSave = true;                   //为了解决崩盘问题

    #region 物体初始化所有属性区域
    /// <summary>
    /// Adds the starting soldier and a 0 to each damage list, then builds the mercenary and
    /// artifact catalogs and the building tables. Soldiers, the damage lists and ShengQis_All are
    /// appended to, so a second call adds duplicates. guYongs and whatSoldierSkill are replaced
    /// instead.
    /// </summary>
    public void alwayMustFirstSet()                     
    {
        Soldiers.Add(new soldier_xiaoYongZhe_Class());
        // These lines go through Instance rather than this. If this object is not Instance, the
        // zeros land on the other object's lists.
        Instance.DamPaiHang_One.Add(0);
        Instance.DamPaiHang_Two.Add(0);

        firstSetGuYong();
        firstSetShengQi_All();

        // These are parallel tables indexed by building. For example, index 4 gets gold price
        // 8000, ziYuan price 10 and name entry 2.
        Buildings_name_ziYuan = new ObscuredInt[] { 6, 6, 1, 1, 2, 3 };
        Buildings_price_gold = new ObscuredLong[] { 300, 500, 2000, 2000, 8000, 10000 };
        Buildings_price_ziYuan = new ObscuredLong[] { 0, 0, 10, 10, 10, 10 };
        ProduceCD = new ObscuredInt[] { 3, 4, 7, 7, 11, 12 };

        // Reallocated at Solider_Count length, which drops any skill points stored before.
        whatSoldierSkill = new ObscuredInt[Solider_Count];
    }
    public static void InitInstance()
    {
        // Replaces any previous instance with a fresh object, so all field initializers run again
        // and earlier state is gone from Instance.
        Instance = new C_Date();
    }
    /// <summary>
    /// Resets values for a new run. It also replaces the catalog lists with empty ones, so
    /// alwayMustFirstSet has to come after it for guYongs and ShengQis_All to hold anything.
    /// </summary>
    public void firstSet()
    {
        Debug.Log("firstSet");

        #region 初始化游戏数据类
        isGameEnd = 0;
        haveShangChuanPaiHang = 0;

        HP = 1000000;
        Gold = 100;
        GameTime = 0;
        eventTime = 1800;     //30分钟后弹出广告


        // Covers all six Buildings but only ZiYuans 0 to 5, so ZiYuans[6] keeps its previous
        // value.
        for (int i = 0; i < 6; i++)
        {
            ZiYuans[i] = 0;
            Buildings[i] = 0;
        }

        #endregion
        #region 初始化参数放在一起有利于修改
        commonSkills = new List<string>();
        ZiYuan_CanShu = 1;
        Skill_CanShu = 1;
        Gold_CanShu = 1;
        GaiLv_CanShu = 1;
        GaiLv_SpellAgain = 1 ;
        howTianXuanZhiRenGetSQ = 0;
       
        num_TianCiBaoXiang = 0;
        #endregion
        #region 初始化限运车数据

        for (int i = 0; i < XYC_haveGuYong.Length; i++)
        {
            XYC_haveGuYong[i] = 0;
        }
        // isFirstGame is still 0 only before the first firstSet call on this object, since it is
        // set to 1 further down. Later calls leave both timers as they are.
        if (isFirstGame == 0)
        {
            // iPhone players start with XYC_TVcd at 0; every other platform starts at 1800.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                XYC_TVcd = 0;
            }
            else
            {
                XYC_TVcd = 1800;
            }

            XYC_FXcd = 0;
        }

        #endregion

        #region 初始化存储使用数据类           
        // Set after the check above, so the timer block runs only once per object.
        isFirstGame = 1;
        whichHaveGuYong = new List<ObscuredInt>();
        howATKLv = new List<ObscuredInt>();
        howAttCDLv = new List<ObscuredInt>();
        howATK = new List<ObscuredLong>();
        howAttCD = new List<ObscuredDouble>();
        
        ATK_u = 1;

        which_ChongBai = -1;

        Soldiers = new List<BaseSoldierClass>();            //当前士兵

        Soldier_imgs = new List<Image>();                   //当前士兵图片

        guYongs = new List<BaseSoldierClass>();               //所有佣兵

        guYong_btns = new List<Button>();

        ShengQis_All = new List<BaseShengQiClass>();        //所有神器

        // These are static lists on another class, so firstSet also clears that shared state for
        // every user of C_ShengQi.
        C_ShengQi.txt_ShengQiNames = new List<Text>();          //神器名称                   
        C_ShengQi.txt_ShengQiLVs = new List<Text>();            //神器等级


        WhichBOSS = 0;

        for (int i = 0; i < 7; i++)
        {
            ATK_CanShu[i] = 1;
        }
        // Static state on another class is reset here as well.
        C_pan_Soldier.theSelectSoldierNum = -1;
        // Set last, after every reset above has run.
        ifCanSave = 1;
        #endregion
    }
    /// <summary>
    /// Rebuilds guYongs from scratch in a fixed order, so each class's position here is its index
    /// in guYongs. For example, index 32 is soldier_yuanGuLongSha_Class.
    /// </summary>
    private void firstSetGuYong()
    {

        guYongs = new List<BaseSoldierClass>();
        guYongs.Add(new soldier_chuJiShiBing_Class());
        guYongs.Add(new soldier_chuZiZhanShi_Class());
        guYongs.Add(new soldier_nvGongShou_Class());
        guYongs.Add(new soldier_nvDaoKe_Class());
        guYongs.Add(new soldier_luZhanShi_Class());
        guYongs.Add(new soldier_houZiZhanShi_Class());
        guYongs.Add(new soldier_jingGuaiZhanShi_Class());
        guYongs.Add(new soldier_jingGuaiHuoShuShi_Class());
        guYongs.Add(new soldier_huangJiaShiWei_Class());
        guYongs.Add(new soldier_renMaSheShou_Class());
        guYongs.Add(new soldier_yanWuZhanShi_Class());
        guYongs.Add(new soldier_huangJiaQiShi_Class());
        guYongs.Add(new soldier_xiaoRenHuoJianShi_Class());
        guYongs.Add(new soldier_xiaoRenBingHunShi_Class());
        guYongs.Add(new soldier_xiaoRenFengZhanShi_Class());
        guYongs.Add(new soldier_xiaoRenMoDaoShi_Class());
        guYongs.Add(new soldier_jiRenZhe_Class());
        guYongs.Add(new soldier_yaTianGou_Class());
        guYongs.Add(new soldier_chiEGui_Class());
        guYongs.Add(new soldier_liuJianKe_Class());
        guYongs.Add(new soldier_tianShiZhanShi_Class());
        guYongs.Add(new soldier_fengShouTianShi_Class());
        guYongs.Add(new soldier_rongYanMoXiang_Class());
        guYongs.Add(new soldier_yeJianKe_Class());
        guYongs.Add(new soldier_chengJieTianShi_Class());
        guYongs.Add(new soldier_daFaShi_Class());
        guYongs.Add(new soldier_chuanShuoJianWei_Class());
        guYongs.Add(new soldier_bingShuangNvHuang_Class());
        guYongs.Add(new soldier_shengTianShi_Class());
        guYongs.Add(new soldier_bingZhiNvEr_Class());
        guYongs.Add(new soldier_baQiDaShe_Class());
        guYongs.Add(new soldier_shiZhiMoShen_Class());
        guYongs.Add(new soldier_yuanGuLongSha_Class());
        guYongs.Add(new soldier_wanZhiEMo_Class());
        guYongs.Add(new soldier_shenJi_Class());
        guYongs.Add(new soldier_lanYouLong_Class());
        guYongs.Add(new soldier_baiLongJv_Class());
        guYongs.Add(new soldier_fuErDaDi_Class());
        guYongs.Add(new soldier_YuanGuHuoNiao_Class());

        guYongs.Add(new soldier_maoShangRen_Class());
        guYongs.Add(new soldier_jieFengMoNv_Class());


        // Only indices 0 to 28 and 32 get these derived values; 29 to 31 and 33 to 40 keep what
        // their own classes set. Each value is half the base, truncated by the long cast. ATK 1001
        // gives AddHowATK 500, and costGold_GuYong 300 gives 150 for both gold upgrade costs.
        for (int i = 0; i < 29; i++)
        {
            guYongs[i].AddHowATK = (long)(guYongs[i].ATK * 0.5);

            guYongs[i].costGold_AddATK = (long)((guYongs[i].costGold_GuYong * 0.5));
            guYongs[i].costGold_costAttCD = (long)((guYongs[i].costGold_GuYong * 0.5));
            guYongs[i].costZiYuan_AddATK = (long)((guYongs[i].costZiYuan_GuYong * 0.5));
            guYongs[i].costZiYuan_costAttCD = (long)((guYongs[i].costZiYuan_GuYong * 0.5));
        }
        // This loop runs once, for index 32 alone, and applies the same halving as above.
        for (int i = 32; i < 33; i++)
        {
            guYongs[i].AddHowATK = (long)(guYongs[i].ATK * 0.5);

            guYongs[i].costGold_AddATK = (long)((guYongs[i].costGold_GuYong * 0.5));
            guYongs[i].costGold_costAttCD = (long)((guYongs[i].costGold_GuYong * 0.5));
            guYongs[i].costZiYuan_AddATK = (long)((guYongs[i].costZiYuan_GuYong * 0.5));
            guYongs[i].costZiYuan_costAttCD = (long)((guYongs[i].costZiYuan_GuYong * 0.5));
        }
    }
    /// <summary>
    /// Appends 17 artifacts without clearing the list first. Their order fixes their indices, and
    /// repeated calls add copies unless firstSet has emptied the list in between.
    /// </summary>
    private void firstSetShengQi_All()
    {
        ShengQis_All.Add(new shengQi_GuangZhiShengJian_Class());                   //  全体3%
        ShengQis_All.Add(new shengQi_MoZhiShengJian_Class());                      //  全体3%

        ShengQis_All.Add(new shengQi_HuoYanShengJian_Class());                     //火系1 全体3%
        ShengQis_All.Add(new shengQi_BingShuangShengJian_Class());                 //水系1 全体3%
        ShengQis_All.Add(new shengQi_FengShouZhiYe_Class());                       //风系1 全体3%
        ShengQis_All.Add(new shengQi_DaMoFaMao_Class());                           //暗系1 全体3%
        ShengQis_All.Add(new shengQi_HuangJinZhiXin_Class());                      //地系1 全体3% + 金币
        ShengQis_All.Add(new shengQi_HongLongZhiXin_Class());                      //龙系1 火系攻击
        ShengQis_All.Add(new shengQi_SheQuZhiZhua_Class());                        //兽系1 风系攻击


        ShengQis_All.Add(new shengQi_GangLianQuanTao_Class());                     //重甲系列2  航母


        ShengQis_All.Add(new shengQi_GuangZhiBiShou_Class());
        ShengQis_All.Add(new shengQi_MoZHiBiShou_Class());
        ShengQis_All.Add(new shengQi_YanZhiBiShou_Class());
        ShengQis_All.Add(new shengQi_BingZhiBiShou_Class());



        ShengQis_All.Add(new shengQi_LiLiangJvJian_Class());
        ShengQis_All.Add(new shengQi_HuangJinQuanZhang_Class());
        ShengQis_All.Add(new shengQi_ShengLongXiangLian_Class());
    }
    #endregion
}
