/*
 * Saves the game state held in C_Date.Instance to SavePrefsManager keys and restores it at
 * startup, then credits progress for the time the game was closed. Start schedules LoadGame after
 * a short delay and also starts a 20-second save loop; quit and pause also save. Each long value
 * is split into three int keys on save and joined again on load. Soldier upgrades, buildings and
 * artifact levels are restored by replaying the same upgrade calls the game uses. A network
 * timestamp stored as "theSaveTime" is compared with a fresh one after load, and the difference
 * sets the offline HP, resource, cooldown and artifact rewards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Storage;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
/// <summary>
/// Unity drives Start and the application callbacks on the component instance; the static
/// toSaveGame lets other code save without a reference to it.
/// </summary>
public class C_SaveLoad : MonoBehaviour
{
    /// <summary>
    /// When true, the next SaveGame also fetches and stores a fresh network timestamp. The timer,
    /// quit and pause set it true, toSaveGame sets it false, and it keeps that value until one of
    /// them runs again.
    /// </summary>
    static bool ifNeedSaveTime = true;
    /// <summary>
    /// LoadGame sets this false when it starts restoring a save and true when it finishes; when no
    /// save exists LoadGame leaves it as it was.
    /// </summary>
    static public bool isLoadEnd = false;

    /// <summary>
    /// These hold the joined HP and Gold values during LoadGame before they are copied into
    /// C_Date.Instance.
    /// </summary>
    private ObscuredLong long_HP;
    private ObscuredLong long_Gold;

    /// <summary>
    /// The three parts SaveGame writes for HP and Gold: part one is value / 10^13, part two is the
    /// remainder divided by 10^7, part three is the last seven digits, so each part fits an int
    /// key.
    /// </summary>
    private ObscuredInt int_HPNumOne = 0;
    private ObscuredInt int_HPNumTwo = 0;
    private ObscuredInt int_HPNumThree = 0;
    private ObscuredInt int_GoldNumOne = 0;
    private ObscuredInt int_GoldNumTwo = 0;
    private ObscuredInt int_GoldNumThree = 0;

    /// <summary>
    /// Millisecond timestamps kept as strings: realTime_save is read from "theSaveTime" and
    /// realTime_now comes from the network after load, and getTheLiXianGold parses both.
    /// </summary>
    private string realTime_save;
    private string realTime_now;

	void Start ()
    {

        // LoadGame runs after a 0.019-second wait instead of inside Start.
        StartCoroutine(timeToLoad());


        // Starts the save loop; its first save happens 20 seconds from now.
        StartCoroutine(timeToSave());
	}




    /// <summary>
    /// Fetches the timestamp from GameDataManager, multiplies it by 1000 and stores it under
    /// "theSaveTime" as milliseconds. Because it is async void, SaveGame does not wait for it: the
    /// write happens once the await resumes, which can be after SaveFilePrefbs has run, so this
    /// method calls Save itself.
    /// </summary>
    async public void getAndSaveTheRealTime()
    {
        var beiJingShiJianChuo = await GameDataManager.Instance.LoadTimeStampData();
        var beiJingShiJianChuo_ms = beiJingShiJianChuo * 1000;
        SavePrefsManager.SetString("theSaveTime", beiJingShiJianChuo_ms.ToString());
        SavePrefsManager.Save();
    }


    /// <summary>
    /// Each run waits 20 seconds, saves if C_Date allows auto-save, then starts a fresh copy of
    /// itself, so there is one active chain for as long as the component runs coroutines.
    /// </summary>
    IEnumerator timeToSave()
    {
        yield return new WaitForSeconds(20);

        // Timed saves refresh the stored timestamp, which undoes a false value left by toSaveGame.
        ifNeedSaveTime = true;
        // ifCanAutoSave is set true at the end of a successful LoadGame; while it is false the
        // loop keeps running but only resets the flag.
        if (C_Date.Instance.ifCanAutoSave)
        {
            SaveGame();
        }


        StartCoroutine(timeToSave());
    }
    /// <summary>
    /// Quit and pause both save with a timestamp refresh, so the next start can measure the time
    /// away from this moment.
    /// </summary>
    void OnApplicationQuit()
    {
        ifNeedSaveTime = true;
        SaveGame();
    }
    private void OnApplicationPause(bool isPause)
    {
        // Only the change into pause saves; resuming does nothing here.
        if (isPause)
        {
            ifNeedSaveTime = true;
            SaveGame();
        }
    }
    void OnApplicationFocus(bool isFocus)
    {
    }
    /// <summary>
    /// Entry point for other code. It clears ifNeedSaveTime so these saves leave the stored
    /// timestamp unchanged. It then runs SaveGame on a new instance because SaveGame is an instance
    /// method, and passes the cloud and tips flags through to SaveFilePrefbs.
    /// </summary>
    static public void toSaveGame(bool saveToCloud = false, bool isShowTips = false)
    {
        ifNeedSaveTime = false;
        C_SaveLoad only_uesForSaveGame = new C_SaveLoad();
        only_uesForSaveGame.SaveGame(saveToCloud, isShowTips);
    }
	/// <summary>
	/// Writes every saved value to SavePrefsManager keys and then calls SaveFilePrefbs; nothing is
	/// written when C_Date.Instance is null or ifCanSave is 0. The key names must match the ones
	/// LoadGame reads.
	/// </summary>
	void SaveGame(bool saveToCloud = false, bool isShowTips = false)
    {
        if (C_Date.Instance != null)
        {
            if (C_Date.Instance.ifCanSave != 0)
            {
                Debug.Log("SaveStart");

                // LoadGame checks this "HaveSave" marker before it restores anything.
                SavePrefsManager.SetString("HaveSave", "Yes");
               
                SavePrefsManager.SetInt("isGameEnd", C_Date.Instance.isGameEnd);
                SavePrefsManager.SetInt("haveShangChuanPaiHang", C_Date.Instance.haveShangChuanPaiHang);
                SavePrefsManager.SetInt("ifCanSave", C_Date.Instance.ifCanSave);

                // Worked example for HP = 12,345,678,901,234,567: part one is 1234. Subtracting
                // 1234 × 10^13 leaves 5,678,901,234,567. Part two is that divided by 10^7, which
                // is 567,890, and part three is the remaining 1,234,567. The long literal keeps
                // these products in long arithmetic.
                int_HPNumOne = (int)((long)C_Date.Instance.HP / 10000000000000);
                int_HPNumTwo = (int)(((long)C_Date.Instance.HP - int_HPNumOne * 10000000000000) / 10000000);
                int_HPNumThree = (int)((long)C_Date.Instance.HP - int_HPNumOne * 10000000000000 - int_HPNumTwo * 10000000);
                SavePrefsManager.SetInt("int_HPNumOne", int_HPNumOne);
                SavePrefsManager.SetInt("int_HPNumTwo", int_HPNumTwo);
                SavePrefsManager.SetInt("int_HPNumThree", int_HPNumThree);

                // Gold uses the same three-part split as HP.
                int_GoldNumOne = (int)((long)C_Date.Instance.Gold / 10000000000000);
                int_GoldNumTwo = (int)(((long)C_Date.Instance.Gold - int_GoldNumOne * 10000000000000) / 10000000);
                int_GoldNumThree = (int)((long)C_Date.Instance.Gold - int_GoldNumOne * 10000000000000 - int_GoldNumTwo * 10000000);

                SavePrefsManager.SetInt("int_GoldNumOne", int_GoldNumOne);
                SavePrefsManager.SetInt("int_GoldNumTwo", int_GoldNumTwo);
                SavePrefsManager.SetInt("int_GoldNumThree", int_GoldNumThree);
               
                
                

                SavePrefsManager.SetInt("GameTime", C_Date.Instance.GameTime);
                SavePrefsManager.SetInt("eventTime", C_Date.Instance.eventTime);

                // LoadGame uses this saved count to bound its ATK, attack-CD and level loops.
                SavePrefsManager.SetInt("howManySoldier", C_Date.Instance.Soldiers.Count);

                // whichHaveGuYong is saved for all of its own entries, and LoadGame replays them
                // through toGuYong.
                for (int i = 0; i < C_Date.Instance.whichHaveGuYong.Count; i++)
                {
                    SavePrefsManager.SetInt("whichHaveGuYong" + i, C_Date.Instance.whichHaveGuYong[i]);
                }
                // howATKLv, howAttCDLv, howATK and howAttCD in C_Date are rebuilt from Soldiers on
                // every save and their earlier content is thrown away, so after a save they match
                // the current soldiers index by index.
                C_Date.Instance.howATKLv.Clear();
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    C_Date.Instance.howATKLv.Add(C_Date.Instance.Soldiers[i].AddATK_LV);
                }
                
                for (int i = 0; i < C_Date.Instance.howATKLv.Count; i++)
                {
                    SavePrefsManager.SetInt("howATKLv" + i, C_Date.Instance.howATKLv[i]);
                }
                C_Date.Instance.howAttCDLv.Clear();
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    C_Date.Instance.howAttCDLv.Add(C_Date.Instance.Soldiers[i].costAttCD_LV);
                }

                for (int i = 0; i < C_Date.Instance.howAttCDLv.Count; i++)
                {
                    SavePrefsManager.SetInt("howAttCDLv" + i, C_Date.Instance.howAttCDLv[i]);
                }

                C_Date.Instance.howATK.Clear();
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    C_Date.Instance.howATK.Add(C_Date.Instance.Soldiers[i].ATK);
                }
                
                for (int i = 0; i < C_Date.Instance.howATK.Count; i++)
                {
                    // ATK is a long, so SaveATK splits it into three parts keyed by soldier index.
                    SaveATK(i, C_Date.Instance.howATK[i]);
                }
                C_Date.Instance.howAttCD.Clear();
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    C_Date.Instance.howAttCD.Add(C_Date.Instance.Soldiers[i].AttCD);
                }
                for (int i = 0; i < C_Date.Instance.howAttCD.Count; i++)
                {
                    // AttCD is narrowed to float for SetFloat; LoadGame reads it back through a
                    // string into a double.
                    SavePrefsManager.SetFloat("howAttCD" + i, (float)(double)C_Date.Instance.howAttCD[i]);
                }

                // Exactly six resource slots and six building slots are written, so ZiYuans and
                // Buildings need at least six entries.
                for (int i = 0; i < 6; i++)
                {
                    // Each resource is a long and SaveZiYuan splits it like HP.
                    SaveZiYuan(i, C_Date.Instance.ZiYuans[i]);
                }

                for (int i = 0; i < 6; i++)
                {
                    SavePrefsManager.SetInt("Buildings" + i, C_Date.Instance.Buildings[i]);
                }

                SavePrefsManager.SetInt("ATK_u", C_Date.Instance.ATK_u);

                SavePrefsManager.SetInt("XYC_ChongZhiDuoShao", C_Date.Instance.XYC_ChongZhiDuoShao);

                SavePrefsManager.SetInt("XingYunCao", C_Date.Instance.XingYunCao);

                SavePrefsManager.SetInt("num_TianCiBaoXiang", C_Date.Instance.num_TianCiBaoXiang);

                // These arrays are saved for their full lengths, and LoadGame reads them back for
                // the same lengths.
                for (int i = 0; i < C_Date.Instance.XYC_haveGuYong.Length; i++)
                {
                    SavePrefsManager.SetInt("xyc_guYong" + i, C_Date.Instance.XYC_haveGuYong[i]);
                } 
                SavePrefsManager.SetInt("XYC_TVcd", C_Date.Instance.XYC_TVcd);
                SavePrefsManager.SetInt("XYC_FXcd", C_Date.Instance.XYC_FXcd);
                SavePrefsManager.SetInt("XYC_HuangJinZhiXin", C_Date.Instance.XYC_HuangJinZhiXin);
                for (int i = 0; i < C_Date.Instance.XYC_GouMaiJiLu.Length; i++)
                {
                    SavePrefsManager.SetInt("XYC_GouMaiJiLu" + i, C_Date.Instance.XYC_GouMaiJiLu[i]);
                }
                for (int i = 0; i < C_Date.Instance.XYC_FirstBuy.Length; i++)
                {
                    SavePrefsManager.SetInt("XYC_FirstBuy"+ i, C_Date.Instance.XYC_FirstBuy[i]);
                }
                
                SavePrefsManager.SetInt("which_ChongBai", C_Date.Instance.which_ChongBai);

                SavePrefsManager.SetInt("diXiaoHao", C_Date.Instance.diXiaoHao);
                SavePrefsManager.SetInt("showDamInSoldier", C_Date.Instance.showDamInSoldier);
                SavePrefsManager.SetInt("showDamInBOSS", C_Date.Instance.showDamInBOSS);
                SavePrefsManager.SetInt("showSkill", C_Date.Instance.showSkill);
                SavePrefsManager.SetInt("Soldier_ShengJiBeiShu", C_Date.Instance.Soldier_ShengJiBeiShu);

                SavePrefsManager.SetInt("isNewBanBen", C_Date.Instance.isNewBanBen);
                SavePrefsManager.SetInt("TongGuanCiShu", C_Date.Instance.TongGuanCiShu);
                SavePrefsManager.SetInt("TongGuanCiShu_new", C_Date.Instance.TongGuanCiShu_new);
                SavePrefsManager.SetInt("WhichBOSS", C_Date.Instance.WhichBOSS);
                SavePrefsManager.SetInt("isFirstGame", C_Date.Instance.isFirstGame);


                SavePrefsManager.SetInt("howJinHuaMingEr", C_Date.Instance.howJinHuaMingEr);
                SavePrefsManager.SetInt("howTianXuanZhiRenGetSQ", C_Date.Instance.howTianXuanZhiRenGetSQ);

                // One skill is saved per soldier slot up to C_Date.Solider_Count. 0 means no extra
                // skill; any other value is one higher than the index LoadGame passes to
                // toAddNewSkill.
                for (int i = 0; i < C_Date.Solider_Count; i++)
                {
                    SavePrefsManager.SetInt("NewSkill" + i, C_Date.Instance.whatSoldierSkill[i]);
                }

                SavePrefsManager.SetInt("whatSkill_YuanGuHuoNiao_1", C_Date.Instance.whatSkill_YuanGuHuoNiao_1);
                SavePrefsManager.SetInt("whatSkill_YuanGuHuoNiao_2", C_Date.Instance.whatSkill_YuanGuHuoNiao_2);

                // This key is always written as 1.
                SavePrefsManager.SetInt("isNewBoss", 1);

                // Each owned artifact is stored as a number key and a level key under its list
                // index, and LoadGame rebuilds the list in this order.
                int howMuchShengQi = C_Date.Instance.ShengQis.Count;
                SavePrefsManager.SetInt("howMuchShengQi", howMuchShengQi);
                for (int i = 0; i < howMuchShengQi; i++)
                {
                    SavePrefsManager.SetInt("ShengQiBianHao"+i, C_Date.Instance.ShengQis[i].BianHao);
                    SavePrefsManager.SetInt("ShengQiLV"+i, C_Date.Instance.ShengQis[i].LV);
                }

                
                SavePrefsManager.SetInt("isNewWorld", C_Date.Instance.isNewWorld);


                // When the flag is set, the timestamp is refreshed asynchronously through
                // getAndSaveTheRealTime and written after its await.
                if (ifNeedSaveTime)
                {
                    getAndSaveTheRealTime();
                }

                // Flushes the written keys. The cloud and tips flags come from toSaveGame; every
                // other call in this class passes false for both.
                SavePrefsManager.SaveFilePrefbs(saveToCloud, isShowTips);
            }
        }

	    
    }
    /// <summary>
    /// Uses the same three-part split as HP, keyed with the soldier index x; for ATK = 25,000,000
    /// the parts are 0, 2 and 5,000,000.
    /// </summary>
    void SaveATK(int x, long how)
    {
        int int_ATKNumOne = 0;
        int int_ATKNumTwo = 0;
        int int_ATKNumThree = 0;
        int_ATKNumOne = (int)((how) / 10000000000000);
        int_ATKNumTwo = (int)((how - int_ATKNumOne * 10000000000000) / 10000000);
        int_ATKNumThree = (int)((how) - int_ATKNumOne * 10000000000000 - int_ATKNumTwo * 10000000);

        SavePrefsManager.SetInt("int_ATKNumOne" + x, int_ATKNumOne);
        SavePrefsManager.SetInt("int_ATKNumTwo" + x, int_ATKNumTwo);
        SavePrefsManager.SetInt("int_ATKNumThree" + x, int_ATKNumThree);
    }
    /// <summary>
    /// Uses the same split for resource slot x; a value below 10^7 goes wholly into the third key,
    /// so 9,999,999 becomes 0, 0 and 9,999,999.
    /// </summary>
    void SaveZiYuan(int x, long how)
    {
        int int_ZiYuanOne = 0;
        int int_ZiYuanTwo = 0;
        int int_ZiYuanThree = 0;
        int_ZiYuanOne = (int)((how) / 10000000000000);
        int_ZiYuanTwo = (int)((how - int_ZiYuanOne * 10000000000000) / 10000000);
        int_ZiYuanThree = (int)((how) - int_ZiYuanOne * 10000000000000 - int_ZiYuanTwo * 10000000);
        SavePrefsManager.SetInt("int_ZiYuanOne" + x, int_ZiYuanOne);
        SavePrefsManager.SetInt("int_ZiYuanTwo" + x, int_ZiYuanTwo);
        SavePrefsManager.SetInt("int_ZiYuanThree" + x, int_ZiYuanThree);
    }

    IEnumerator timeToLoad()
    {
        yield return new WaitForSeconds(0.019f);

        LoadGame();
    }
	/// <summary>
	/// Restores state only when the "HaveSave" marker exists. The order matters. Soldiers are hired
	/// before their skills and upgrades are replayed, resources are set before buildings are
	/// replayed, and stored ATK and AttCD values overwrite the replayed ones near the end.
	/// </summary>
	public void LoadGame()
	{


		if (SavePrefsManager.HasKey("HaveSave"))
		{
            isLoadEnd = false;
            // ifCanSave comes from the save but is forced to 1 when GameTime is positive, so a
            // save with played time turns saving back on.
            C_Date.Instance.ifCanSave = SavePrefsManager.GetInt("ifCanSave");
            if (SavePrefsManager.HasKey("GameTime"))
            {
                C_Date.Instance.GameTime = SavePrefsManager.GetInt("GameTime");
                if (C_Date.Instance.GameTime > 0)
                {
                    C_Date.Instance.ifCanSave = 1;
                }
            }
            if (SavePrefsManager.HasKey("eventTime"))
            {
                C_Date.Instance.eventTime = SavePrefsManager.GetInt("eventTime");
            }

            // Joins HP from its three int parts; the 10^13 literal and the L suffix make the
            // products long. For example, 1234, 567,890 and 1,234,567 rebuild
            // 12,345,678,901,234,567.
            long_HP = (SavePrefsManager.GetInt("int_HPNumOne") * 10000000000000 + SavePrefsManager.GetInt("int_HPNumTwo") * 10000000L + SavePrefsManager.GetInt("int_HPNumThree"));
            C_Date.Instance.HP = long_HP;

            long_Gold = (SavePrefsManager.GetInt("int_GoldNumOne") * 10000000000000 + SavePrefsManager.GetInt("int_GoldNumTwo") * 10000000L + SavePrefsManager.GetInt("int_GoldNumThree"));
            C_Date.Instance.Gold = long_Gold;

            C_Client.show_Both();
            

            // Replays hiring through toGuYong for stored entries 0 to howManySoldier − 2; with
            // howManySoldier = 4 it hires entries 0, 1 and 2.
            int howManySoldier = SavePrefsManager.GetInt("howManySoldier");
            for (int i = 0; i < howManySoldier-1; i++)
            {
                C_pan_GuYong.toGuYong(SavePrefsManager.GetInt("whichHaveGuYong" + i));
            }
            // Skill values are stored one-based, so a stored 5 adds skill index 4 and a stored 0
            // adds nothing.
            for (int i = 0; i < C_Date.Solider_Count; i++)
            {
                if (SavePrefsManager.HasKey("NewSkill" + i))
                {
                    C_Date.Instance.whatSoldierSkill[i] = SavePrefsManager.GetInt("NewSkill" + i);
                    if (C_Date.Instance.whatSoldierSkill[i] != 0)
                    {
                        C_JinHua.toAddNewSkill(i, C_Date.Instance.whatSoldierSkill[i] - 1);
                    }
                    
                }
            }
            // Both keys must exist. The two skills go to the first soldier whose Name equals the
            // literal, and the break stops after that soldier.
            if (SavePrefsManager.HasKey("whatSkill_YuanGuHuoNiao_1") && SavePrefsManager.HasKey("whatSkill_YuanGuHuoNiao_2"))
            {
                C_Date.Instance.whatSkill_YuanGuHuoNiao_1 = SavePrefsManager.GetInt("whatSkill_YuanGuHuoNiao_1");
                C_Date.Instance.whatSkill_YuanGuHuoNiao_2 = SavePrefsManager.GetInt("whatSkill_YuanGuHuoNiao_2");
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    if (C_Date.Instance.Soldiers[i].Name == "远古火鸟")
                    {
                        C_JinHua.addNewSkill_YuanGuHuoNiao(1, C_Date.Instance.whatSkill_YuanGuHuoNiao_1, i);

                        C_JinHua.addNewSkill_YuanGuHuoNiao(2, C_Date.Instance.whatSkill_YuanGuHuoNiao_2, i);
                        break;
                    }
                }
            }

            // One-time replacement for soldier 17 when it holds stored skill 18. A new index is
            // drawn from 0 to 18, since Random.Range's int upper bound is exclusive, and redrawn
            // while it is 17. The draw before the loop is always replaced by the loop's draw. The
            // result is applied, stored one-based, and 1000 is added through changeXingYunCao; the
            // "YTGbuChang" key makes later loads skip this.
            if (C_Date.Instance.whatSoldierSkill[17] == 18)
            {
                if (!SavePrefsManager.HasKey("YTGbuChang"))
                {
                    int temp_number = UnityEngine.Random.Range(0, 19);
                    do
                    {
                        temp_number = UnityEngine.Random.Range(0, 19);
                    } while (temp_number == 17);
                    C_JinHua.toAddNewSkill(17, temp_number);
                    C_Date.Instance.whatSoldierSkill[17] = temp_number + 1;
                    C_Client.show_littleNews_XYC("鸦天狗的八岐技能已为随机新技能替换！十分抱歉，补偿您1000幸运草~");
                    SavePrefsManager.SetInt("YTGbuChang",1);
                    C_pan_XingYunCao.changeXingYunCao(1000);
                }
               
            }
            // The same one-time replacement for soldier 23 when it holds stored skill 19: it draws
            // from 0 to 24 excluding 18 and is marked done by "YJKbuChang".
            if (C_Date.Instance.whatSoldierSkill[23] == 19)
            {
                if (!SavePrefsManager.HasKey("YJKbuChang"))
                {
                    int temp_number = UnityEngine.Random.Range(0, 25);
                    do
                    {
                        temp_number = UnityEngine.Random.Range(0, 25);
                    } while (temp_number == 18);
                    C_JinHua.toAddNewSkill(23, temp_number);
                    C_Date.Instance.whatSoldierSkill[23] = temp_number + 1;
                    C_Client.show_littleNews_XYC("夜剑客的额外连斩技能已为随机新技能替换！十分抱歉，补偿您1000幸运草~");
                    SavePrefsManager.SetInt("YJKbuChang",1);
                    C_pan_XingYunCao.changeXingYunCao(1000);
                }
               
            }


            // Levels start at 1, so to_upATK runs level − 1 times per soldier. A stored level 5
            // replays four upgrades; level 0 or 1 replays none.
            for (int i = 0; i < howManySoldier; i++)
            {
                for (int j = 1; j < SavePrefsManager.GetInt("howATKLv" + i); j++)
                {
                    
                    C_pan_Soldier.to_upATK(i);
                }
            }
            // Attack-CD levels are replayed the same way through to_upAttCD.
            for (int i = 0; i < howManySoldier; i++)
            {
                for (int j = 1; j < SavePrefsManager.GetInt("howAttCDLv" + i); j++)
                {
                    
                    C_pan_Soldier.to_upAttCD(i);
                }
            }

            for (int i = 0; i < 6; i++)
            {
                // Joins each resource from its three parts, then calls changeZiYuan with a change
                // of zero.
                C_Date.Instance.ZiYuans[i] = (SavePrefsManager.GetInt("int_ZiYuanOne" + i) * 10000000000000 + SavePrefsManager.GetInt("int_ZiYuanTwo" + i) * 10000000L + SavePrefsManager.GetInt("int_ZiYuanThree" + i));

                C_pan_ZiYuan.changeZiYuan(i, 0);


            }

            // Buildings are replayed from zero, so toBuild runs once per stored building; a stored
            // 3 calls it three times.
            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < SavePrefsManager.GetInt("Buildings" + i); j++)
                {
                    
                    C_pan_ZiYuan.toBuild(i);
                }
            }
            C_Date.Instance.ATK_u = SavePrefsManager.GetInt("ATK_u");

            if (SavePrefsManager.HasKey("XYC_ChongZhiDuoShao"))
            {
                C_Date.Instance.XYC_ChongZhiDuoShao = SavePrefsManager.GetInt("XYC_ChongZhiDuoShao");
            }
            C_Date.Instance.XingYunCao = SavePrefsManager.GetInt("XingYunCao");
            C_Date.Instance.num_TianCiBaoXiang = SavePrefsManager.GetInt("num_TianCiBaoXiang");
            for (int i = 0; i < C_Date.Instance.XYC_haveGuYong.Length; i++)
            {
                if (SavePrefsManager.HasKey("xyc_guYong" + i))
                {
                    C_Date.Instance.XYC_haveGuYong[i] = SavePrefsManager.GetInt("xyc_guYong" + i);
                }
            }
            C_Date.Instance.XYC_TVcd = SavePrefsManager.GetInt("XYC_TVcd");
            C_Date.Instance.XYC_FXcd = SavePrefsManager.GetInt("XYC_FXcd");
            C_Date.Instance.XYC_HuangJinZhiXin = SavePrefsManager.GetInt("XYC_HuangJinZhiXin");
            for (int i = 0; i < C_Date.Instance.XYC_GouMaiJiLu.Length; i++)
            {
                if (SavePrefsManager.HasKey("XYC_GouMaiJiLu" + i))
                {
                    C_Date.Instance.XYC_GouMaiJiLu[i] = SavePrefsManager.GetInt("XYC_GouMaiJiLu" + i);
                }

            }
            // Sets purchase records from hires. Hire entries 0–3 set records 5–8 and entries 4–10
            // set records 10–16, so XYC_haveGuYong needs at least 11 entries and XYC_GouMaiJiLu at
            // least 17. A hire value other than 1 leaves the record as it was.
            for (int i = 0; i < 4; i++)
            {
                if (C_Date.Instance.XYC_haveGuYong[i] == 1)
                    C_Date.Instance.XYC_GouMaiJiLu[i + 5] = 1;
            }
            for (int i = 4; i < 11; i++)
            {
                if (C_Date.Instance.XYC_haveGuYong[i] == 1)
                    C_Date.Instance.XYC_GouMaiJiLu[i + 6] = 1;
            }
            for (int i = 0; i < C_Date.Instance.XYC_FirstBuy.Length; i++)
            {
                C_Date.Instance.XYC_FirstBuy[i] = SavePrefsManager.GetInt("XYC_FirstBuy"+i);
            }
            
            // Effect_ChongBai runs only when the key exists, after which_ChongBai has been set.
            if (SavePrefsManager.HasKey("which_ChongBai"))
            {
                C_Date.Instance.which_ChongBai = SavePrefsManager.GetInt("which_ChongBai");
                C_Book.Effect_ChongBai();
            }



            if (SavePrefsManager.HasKey("diXiaoHao"))
            {
                C_Date.Instance.diXiaoHao = SavePrefsManager.GetInt("diXiaoHao");
                // A stored diXiaoHao of 1 selects gold display mode 1 and calls change_Both(0);
                // any other stored value selects mode 0.
                if (C_Date.Instance.diXiaoHao == 1)
                {
                    C_Client.change_showGoldTxtOrShowImg(1);
                    C_Client.change_Both(0);
                }
                else
                {
                    C_Client.change_showGoldTxtOrShowImg(0);
                }
            }
            if (SavePrefsManager.HasKey("showDamInSoldier"))
            {
                C_Date.Instance.showDamInSoldier = SavePrefsManager.GetInt("showDamInSoldier");
            }
            if (SavePrefsManager.HasKey("showDamInBOSS"))
            {
                C_Date.Instance.showDamInBOSS = SavePrefsManager.GetInt("showDamInBOSS");
            }
            if (SavePrefsManager.HasKey("showSkill"))
            {
                C_Date.Instance.showSkill = SavePrefsManager.GetInt("showSkill");
            }
            if (SavePrefsManager.HasKey("Soldier_ShengJiBeiShu"))
            {
                C_Date.Instance.Soldier_ShengJiBeiShu = SavePrefsManager.GetInt("Soldier_ShengJiBeiShu");
            }

            
            C_Date.Instance.haveShangChuanPaiHang = SavePrefsManager.GetInt("haveShangChuanPaiHang");
            if (SavePrefsManager.HasKey("isFirstGame"))
            {
                C_Date.Instance.isFirstGame = SavePrefsManager.GetInt("isFirstGame");
            }

            ////////////////////////////////boss//////////////////
            if (SavePrefsManager.HasKey("WhichBOSS"))
            {
                C_Date.Instance.WhichBOSS = SavePrefsManager.GetInt("WhichBOSS");
                // A stored boss number of 17 or more is clamped to 16 before the boss is shown; 16
                // is also the highest case in the offline multiplier switch.
                if (C_Date.Instance.WhichBOSS >= 17)
                {
                    C_Date.Instance.WhichBOSS = 16;
                }
                C_Client.show_BOSS();
            }
            ////////////////////////////////////////////

            if (SavePrefsManager.HasKey("howTianXuanZhiRenGetSQ"))
            {
                C_Date.Instance.howTianXuanZhiRenGetSQ = SavePrefsManager.GetInt("howTianXuanZhiRenGetSQ");
            }

            //////////////////////shengqi//////////////
            for (int i = 0; i < C_Date.Instance.ShengQis_All.Count; i++)
            {
                C_Date.Instance.ShengQis_All[i].LV = 1;
            }

            if (SavePrefsManager.HasKey("TongGuanCiShu"))
            {
                C_Date.Instance.TongGuanCiShu = SavePrefsManager.GetInt("TongGuanCiShu");
            }
            if (SavePrefsManager.HasKey("TongGuanCiShu_new"))
            {
                C_Date.Instance.TongGuanCiShu_new = SavePrefsManager.GetInt("TongGuanCiShu_new");
            }

            
            if (SavePrefsManager.HasKey("howMuchShengQi"))
            {
                int howMuchShengQi = SavePrefsManager.GetInt("howMuchShengQi");

                // The owned list is replaced, not merged, and toAddAShengQi refills it in saved
                // order. UpLvEffect_ShengQi(i) then runs level − 1 times on index i, so a stored
                // level 3 means two calls.
                C_Date.Instance.ShengQis = new List<BaseShengQiClass>();
                
                for (int i = 0; i < howMuchShengQi; i++)
                {
                    if (SavePrefsManager.HasKey("ShengQiBianHao" + i))
                    {
                        C_ShengQi.toAddAShengQi(SavePrefsManager.GetInt("ShengQiBianHao" + i));
                        
                        for (int j = 1; j < SavePrefsManager.GetInt("ShengQiLV" + i); j++)
                        {
                            C_ShengQi.UpLvEffect_ShengQi(i);
                        }
                    }
                }

            }


            if (SavePrefsManager.HasKey("isNewWorld"))
            {
                C_Date.Instance.isNewWorld = SavePrefsManager.GetInt("isNewWorld");
            }

            // A finished game shows the win screen if an object tagged "GB_Win" with a C_Win_New
            // exists, and skips offline processing. Otherwise getTheRealTimeNowAndLoad starts the
            // offline calculation, which continues after its await while this method carries on.
            C_Date.Instance.isGameEnd = SavePrefsManager.GetInt("isGameEnd");
            if (C_Date.Instance.isGameEnd == 1)
            {
                
                C_Date.Instance.isWin = true;
                GameObject temp_GB_Win = GameObject.FindGameObjectWithTag("GB_Win");
                if (temp_GB_Win)
                {
                    C_Win_New temp_other = temp_GB_Win.GetComponent<C_Win_New>();
                    if (temp_other)
                    {
                        temp_other.showTheWin();
                    }
                }
            }
            else
            {
                getTheRealTimeNowAndLoad();
            }

            // Saves that have the "isNewBanBen" key hold exact ATK and AttCD values, and these
            // replace the values produced by the upgrade replay above.
            if (SavePrefsManager.HasKey("isNewBanBen"))
            {
                for (int i = 0; i < howManySoldier; i++)
                {


                    C_Date.Instance.Soldiers[i].ATK = (SavePrefsManager.GetInt("int_ATKNumOne" + i) * 10000000000000 + SavePrefsManager.GetInt("int_ATKNumTwo" + i) * 10000000L + SavePrefsManager.GetInt("int_ATKNumThree" + i));
                }
                for (int i = 0; i < howManySoldier; i++)
                {
                    // The float is turned into a string and parsed as a double, both in the
                    // current culture. A stored 0.3f therefore comes back as 0.3, not as the
                    // float's binary value widened to double.
                    var str_AttCD = SavePrefsManager.GetFloat("howAttCD" + i).ToString();
                    C_Date.Instance.Soldiers[i].AttCD = System.Convert.ToDouble(str_AttCD);
                    C_pan_Soldier.showSoldierDate(i);
                }
            }
            
            if (SavePrefsManager.HasKey("howJinHuaMingEr"))
            {
                C_Date.Instance.howJinHuaMingEr = SavePrefsManager.GetInt("howJinHuaMingEr");
            }

            // These flags are set only after the whole restore; the offline calculation started
            // above may still be waiting for its timestamp.
            isLoadEnd = true;
            C_Date.Instance.ifCanAutoSave = true;
		}
	}

	/// <summary>
	/// Awaits a fresh network timestamp and converts it to milliseconds in the same way as
	/// getAndSaveTheRealTime. It reads the stored timestamp with an empty default and passes both
	/// to getTheLiXianGold.
	/// </summary>
	async void getTheRealTimeNowAndLoad()
	{
        var beiJingShiJianChuo = await GameDataManager.Instance.LoadTimeStampData();
        var beiJingShiJianChuo_ms = beiJingShiJianChuo * 1000;
        realTime_save = SavePrefsManager.GetString("theSaveTime","");
        realTime_now = beiJingShiJianChuo_ms.ToString();




        getTheLiXianGold();
    }

    /// <summary>
    /// Works out the seconds spent offline from the two timestamps and applies them. Cooldowns
    /// shrink, HP drops by soldier damage, and resource and artifact rewards are computed and
    /// shown. Then the game is saved and the stored timestamp moves to now.
    /// </summary>
    void getTheLiXianGold()
    {
        // An empty stored value means no earlier timestamp exists; empty is also the default
        // GetString was given.
        if (realTime_now != null && realTime_save != null && realTime_save != "")
        {
            long t1 = long.Parse(realTime_now);
            long t2 = long.Parse(realTime_save);
            DateTime dt_1 = ConvertIntDateTime(t1);
            DateTime dt_2 = ConvertIntDateTime(t2);
            TimeSpan ts = dt_1.Subtract(dt_2);
           

            // TimeSpan ticks are 100 ns, so dividing by 10^7 gives whole seconds. 5 seconds are
            // then taken off and the total is capped at 86,400. For 3600 seconds away the value is
            // 3595; for two days away it is 86,400.
            long haoDe_ms = ts.Ticks / 10000000;
            haoDe_ms = haoDe_ms - 5;
            if (haoDe_ms > 60 * 60 * 24)
            {
                haoDe_ms = 60 * 60 * 24;
            }
            // Both cooldown counters drop by the offline seconds and stop at 0.
            C_Date.Instance.XYC_TVcd -= (int)haoDe_ms;
            if (C_Date.Instance.XYC_TVcd < 0)
                C_Date.Instance.XYC_TVcd = 0;
            C_Date.Instance.XYC_FXcd -= (int)haoDe_ms;
            if (C_Date.Instance.XYC_FXcd < 0)
                C_Date.Instance.XYC_FXcd = 0;


            // Rewards need more than 5 seconds after the 5-second deduction, which means more than
            // 10 seconds away.
            if (haoDe_ms > 0 + 5)
            {

                long temp_AddHp = 0;
                long[] temp_ZiYuans = new long[6];
                // Multiplier on offline damage, chosen by the current boss number; boss numbers
                // without a case, such as 7, 9 and all below 6, keep 1.
                double temp_BOSSjiangeDMG = 1;
                switch (C_Date.Instance.WhichBOSS)
                {
                    case 6:
                        temp_BOSSjiangeDMG = 0.73;
                        break;
                    case 8:
                        temp_BOSSjiangeDMG = 0.8;
                        break;
                    case 10:
                        temp_BOSSjiangeDMG = 0.9;
                        break;
                    case 11:
                        temp_BOSSjiangeDMG = 0.6;
                        break;
                    case 12:
                        temp_BOSSjiangeDMG = 0.3;
                        break;
                    case 13:
                        temp_BOSSjiangeDMG = 0.1;
                        break;
                    case 14:
                        temp_BOSSjiangeDMG = 0.06;
                        break;
                    case 15:
                        temp_BOSSjiangeDMG = 0.05;
                        break;
                    case 16:
                        temp_BOSSjiangeDMG = 0.04;
                        break;
                }
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    // Each soldier adds ATK / AttCD × multiplier × seconds. For example, ATK 1000,
                    // AttCD 2, boss 12 (0.3) and 3595 seconds give 500 × 0.3 × 3595 = 539,250.
                    temp_AddHp += (long)((C_Date.Instance.Soldiers[i].ATK / C_Date.Instance.Soldiers[i].AttCD) * temp_BOSSjiangeDMG * haoDe_ms); 
                }
                // A total of 9 × 10^18 or more, or one that wrapped to a negative value, is held
                // at 9 × 10^18.
                if (temp_AddHp >= 9000000000000000000 || temp_AddHp < 0)
                {
                    temp_AddHp = 9000000000000000000;
                }
                C_Date.Instance.HP -= temp_AddHp;
                // HP at zero or below is reset to 100.
                if (C_Date.Instance.HP <= 0)
                    C_Date.Instance.HP = 100;
                C_Client.show_HP();


                // Each building count is multiplied by the seconds before the integer division, so
                // small counts still produce something: 1 building for 3595 seconds gives 3595 / 3
                // = 1198 in slot 0.
                temp_ZiYuans[0] = C_Date.Instance.Buildings[0] * haoDe_ms / 3;
                temp_ZiYuans[1] = C_Date.Instance.Buildings[1] * haoDe_ms / 5;
                temp_ZiYuans[2] = C_Date.Instance.Buildings[2] * haoDe_ms / 11;
                temp_ZiYuans[3] = C_Date.Instance.Buildings[3] * haoDe_ms / 11;
                temp_ZiYuans[4] = C_Date.Instance.Buildings[4] * haoDe_ms / 16;
                temp_ZiYuans[5] = C_Date.Instance.Buildings[5] * haoDe_ms / 19;


                //圣器----------------shezhi
                
                if (haoDe_ms > 60)
                {
                    // Only the first owned artifact with number 8 counts. Each soldier with a
                    // ziYuan slot from 0 to 5 adds (int)(seconds × 0.1 / AttCD) × (20 + level ×
                    // 10) to that slot, capped at 10^9. For example, 3595 seconds, AttCD 2 and
                    // level 2 give 179 × 40 = 7160. The totals are passed to show_sheQuZhiZhuaGet.
                    for (int i = 0; i < C_Date.Instance.ShengQis.Count; i++)
                    {
                        if (C_Date.Instance.ShengQis[i].BianHao == 8)
                        {
                            int temp_lv = C_Date.Instance.ShengQis[i].LV;
                            int[] temp_getZiYuans = new int[6];
                            
                            for (int j = 0; j < C_Date.Instance.Soldiers.Count; j++)
                            {
                                if (C_Date.Instance.Soldiers[j].ziYuan >= 0 && C_Date.Instance.Soldiers[j].ziYuan < 6)
                                {
                                    int toAddNum = (int)((haoDe_ms * 0.1 / C_Date.Instance.Soldiers[j].AttCD));
                                    if (toAddNum > 0)
                                    {
                                        temp_getZiYuans[C_Date.Instance.Soldiers[j].ziYuan] += (toAddNum * (20 + (temp_lv * 10)));
                                    }
                                    if (temp_getZiYuans[C_Date.Instance.Soldiers[j].ziYuan] > 1000000000)
                                    {
                                        temp_getZiYuans[C_Date.Instance.Soldiers[j].ziYuan] = 1000000000;
                                    }
                                }
                            }

                            C_Client.show_sheQuZhiZhuaGet(temp_getZiYuans);
                            break;
                        }

                    }
                }

                //----------------------------------------
                //圣器----------------shezhi

                
                if (haoDe_ms > 60)
                {
                    // For artifact 15, gold is (int)(seconds × 0.05 / AttCD) × ATK × (0.35 + level
                    // × 0.15), summed over soldiers and capped at 9 × 10^18. For example, 3595
                    // seconds, AttCD 1, ATK 100 and level 1 give 179 × 100 × 0.5 = 8950, which is
                    // added through add_Gold and announced.
                    for (int i = 0; i < C_Date.Instance.ShengQis.Count; i++)
                    {
                        if (C_Date.Instance.ShengQis[i].BianHao == 15)
                        {
                            int temp_lv = C_Date.Instance.ShengQis[i].LV;
                            long temp_getGold = 0;
                            for (int j = 0; j < C_Date.Instance.Soldiers.Count; j++)
                            {
                                int toAddNum = (int)((haoDe_ms * 0.05 / C_Date.Instance.Soldiers[j].AttCD));
                                if (toAddNum > 0)
                                {
                                    temp_getGold += (long)(toAddNum * C_Date.Instance.Soldiers[j].ATK * (0.35+(temp_lv * 0.15)));
                                }
                                if (temp_getGold > 9000000000000000000 || temp_getGold < 0)
                                {
                                    temp_getGold = 9000000000000000000;
                                }
                            }
                            C_Client.add_Gold(temp_getGold);
                            C_Client.show_ImageAndBtnOK_commonNews(LanguageUtils.GetTranslation("离线期间，通过黄金权杖获得了{0}金币！", "<color=#ffff00>" + temp_getGold + "</color>"), ShengQiSprite.ShengQiSprites[15]);
                            break;
                        }

                    }
                }
                //----------------------------------------

                //圣器----------------shezhi
                if (haoDe_ms > 70)
                {
                    // For artifact 7, after more than 70 seconds, each soldier gets n =
                    // (int)(seconds / AttCD). Because Random.Range's int upper bound is exclusive,
                    // the chance of an ATK bonus of ATK × (0.004 + level × 0.002) is (n + 1) /
                    // (60000 + n); n = 3595 gives about 5.7%. A hit allows a second roll over
                    // 80000 + n and then a third over 100000 + n, each adding the amount computed
                    // before the first roll.
                    for (int i = 0; i < C_Date.Instance.ShengQis.Count; i++)
                    {
                        if (C_Date.Instance.ShengQis[i].BianHao == 7)
                        {
                            int temp_lv = C_Date.Instance.ShengQis[i].LV;
                            for (int j = 0; j < C_Date.Instance.Soldiers.Count; j++)
                            {
                                
                                var toAddNum = (int)((haoDe_ms) / C_Date.Instance.Soldiers[j].AttCD);
                                if (toAddNum > 0)
                                {
                                    if (UnityEngine.Random.Range(0, 60000+ toAddNum) <= toAddNum)
                                    {
                                        var toAddATK = (long)(C_Date.Instance.Soldiers[j].ATK * (0.004+(temp_lv* 0.002)));
                                        
                                        
                                      

                                        C_pan_Soldier.public_addATK(j, toAddATK);
                                        C_Client.show_XYC_commonNews("红龙之心使 {0} 的攻击力增加了{1}%！", C_Date.Instance.Soldiers[j].Name, LanguageUtils.GetTranslation("SoliderName/"+C_Date.Instance.Soldiers[j].Name),((0.004 + (temp_lv * 0.002))*100).ToString());
                                        
                                        if (UnityEngine.Random.Range(0, 80000 + toAddNum) <= toAddNum)
                                        {
                                            
                                            C_pan_Soldier.public_addATK(j, toAddATK);
                                            C_Client.show_XYC_commonNews("红龙之心使 {0} 的攻击力增加了{1}%！", C_Date.Instance.Soldiers[j].Name, LanguageUtils.GetTranslation("SoliderName/"+C_Date.Instance.Soldiers[j].Name), ((0.004 + (temp_lv * 0.002))*100).ToString());
                                            if (UnityEngine.Random.Range(0, 100000 + toAddNum) <= toAddNum)
                                            {
                                                
                                                C_pan_Soldier.public_addATK(j, toAddATK);
                                                C_Client.show_XYC_commonNews("红龙之心使 {0} 的攻击力增加了{1}%！", C_Date.Instance.Soldiers[j].Name, LanguageUtils.GetTranslation("SoliderName/"+C_Date.Instance.Soldiers[j].Name), ((0.004 + (temp_lv * 0.002))*100).ToString());
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        }

                    }
                }
                //----------------------------------------


                C_Client.show_liXian(temp_AddHp, temp_ZiYuans);
                SaveGame(false, false);
                // Overwrites the stored timestamp with the one fetched for this load; this happens
                // after SaveGame's SaveFilePrefbs call.
                SavePrefsManager.SetString("theSaveTime", realTime_now);
            }

        }
    }
    /// <summary>
    /// Turns a count of milliseconds since the Unix epoch into a DateTime by adding it to the epoch
    /// after TimeZone.ToLocalTime. getTheLiXianGold converts both timestamps this way, so the
    /// offset cancels when they are subtracted.
    /// </summary>
    public static DateTime ConvertIntDateTime(double d)
    {
        DateTime time = DateTime.MinValue;
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        time = startTime.AddMilliseconds(d);
        return time;
    }

}
