/*
 * Drives the army screen: a scrolling list with one row per recruited unit, and a detail panel for
 * the unit chosen in it, where attack and attack-speed upgrades are bought. Units live in
 * C_Date.Instance.Soldiers, and each row image sits at the same index in
 * C_Date.Instance.Soldier_imgs, so every method addresses a unit by that shared index. Inspector
 * references are copied into static fields in Start, which lets the static methods run from
 * elsewhere. The static theSelectSoldierNum tracks the open unit, or -1 when the panel is closed.
 * An upgrade charges the costs, then grows stats, costs and level, then redraws the row and the
 * panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class C_pan_Soldier : MonoBehaviour
{
		public GameObject Content_showSoldier_public;
		/// <summary>
		/// Static mirror of the inspector field above, filled by firstSet; static methods called
		/// before Start find it null.
		/// </summary>
		private static GameObject Content_showSoldier;
		public GameObject Content_showSoldierInfo_public;
		private static GameObject Content_showSoldierInfo;
		public Image img_aSoldier_perfab_public;
		private static Image img_aSoldier_perfab;
		public GameObject ScrollView_soldierInfo_public;
		private static GameObject ScrollView_soldierInfo;

		/// <summary>
		/// Detail panel texts by slot: 0 description, 1 and 2 attack level and gain, 3 and 4 attack
		/// gold and resource cost, 5 and 6 speed level and reduction, 7 and 8 speed gold and
		/// resource cost, 9 the skill list.
		/// </summary>
		public Text[] info_txts_public = new Text[11];
		/// <summary>
		/// Resource icons next to the attack cost and the speed cost, hidden when the unit has no
		/// resource cost.
		/// </summary>
		public Image[] info_imgs_public = new Image[2];
		private static Text[] info_txts = new Text[11];
		private static Image[] info_imgs = new Image[2];
		/// <summary>
		/// Index into C_Date.Instance.Soldiers of the unit shown in the detail panel, or -1 when
		/// the panel is closed.
		/// </summary>
		public static int theSelectSoldierNum = -1;

		void Start()
		{
				firstSet();
		}

		void firstSet()
		{
				Content_showSoldier = Content_showSoldier_public;
				Content_showSoldierInfo = Content_showSoldierInfo_public;
				img_aSoldier_perfab = img_aSoldier_perfab_public;
				ScrollView_soldierInfo = ScrollView_soldierInfo_public;

				// Copies element by element into the static arrays, so both inspector arrays must
				// hold at least 11 and 2 entries.
				for (int i = 0; i < 11; i++)
				{
						info_txts[i] = info_txts_public[i];
				}
				for (int i = 0; i < 2; i++)
				{
						info_imgs[i] = info_imgs_public[i];
				}
				theSelectSoldierNum = -1;
		}

		void Update()
		{
				// While a unit is selected the panel is rebuilt every frame, so the red and black
				// cost colours follow gold and resource changes made elsewhere.
				if (theSelectSoldierNum != -1) 
				{
						show_SoldierInfo(theSelectSoldierNum);
						// Rows are 160 units tall, so this keeps the selected row in a fixed
						// place; index 2 gives a y of 280 + 2*160 = 600.
						Content_showSoldier.GetComponent<RectTransform>().anchoredPosition = new Vector2(-320, (280 + theSelectSoldierNum * 160));
				}
		}



		/// <summary>
		/// Expects the unit to be appended to C_Date.Instance.Soldiers already, since it treats
		/// Count - 1 as the new index.
		/// </summary>
		public static void addSoldier(BaseSoldierClass who)
		{
				Image next = Instantiate(img_aSoldier_perfab);
                // One named unit gets a larger portrait shifted 14 units up; every other unit uses
                // 130 by 130 at the row's left.
                if(who.Name != "弗尔大帝")
                {
                        next.transform.Find("img_pic").GetComponent<Image>().GetComponent<RectTransform>().sizeDelta = new Vector2(130, 130);
                        next.transform.Find("img_pic").GetComponent<Image>().GetComponent<RectTransform>().localPosition = new Vector2(-233, 0);
                }
                else
                {
                        next.transform.Find("img_pic").GetComponent<Image>().GetComponent<RectTransform>().sizeDelta = new Vector2(170, 170);
                        next.transform.Find("img_pic").GetComponent<Image>().GetComponent<RectTransform>().localPosition = new Vector2(-233, 14);
                }
                next.transform.Find("img_pic").GetComponent<Image>().overrideSprite = SoldierSprite.whatSoldierSpriteUWant(who.Name);

                next.transform.Find("txt_name").GetComponent<Text>().text = LanguageUtils.GetTranslation("SoliderName/"+ who.Name);
				next.transform.SetParent(Content_showSoldier.transform);
				next.GetComponent<RectTransform>().localScale = new Vector2(1, 1);
			 
				// Must happen before showSoldierDate below, which reads the image at the same
				// index from Soldier_imgs.
				C_Date.Instance.Soldier_imgs.Add(next);

				C_Server.toAttack(C_Date.Instance.Soldiers.Count - 1);
				showSoldierDate(C_Date.Instance.Soldiers.Count - 1);
			 
				// List height grows by one 160 row per unit from a base of 560; with three units
				// it is 560 + 2*160 = 880.
				Content_showSoldier.GetComponent<RectTransform>().sizeDelta = new Vector2(640, (560+(C_Date.Instance.Soldiers.Count - 1) * 160));

				C_SpellSkill.toCheckSkill_start(C_Date.Instance.Soldiers.Count - 1);
		}

		/// <summary>
		/// Fills a list row: level, attack with thousands separators, attack interval followed by
		/// the translated seconds suffix, and the unlocked skills.
		/// </summary>
		public static void showSoldierDate(int wherex)
		{
				Image theSoldierInShowPanel = C_Date.Instance.Soldier_imgs[wherex];
				theSoldierInShowPanel.transform.Find("txt_lv_num").GetComponent<Text>().text = C_Date.Instance.Soldiers[wherex].LV.ToString();
				theSoldierInShowPanel.transform.Find("txt_atk_num").GetComponent<Text>().text = String.Format("{0:N0}", C_Date.Instance.Soldiers[wherex].ATK);
				theSoldierInShowPanel.transform.Find("txt_attcd_num").GetComponent<Text>().text = C_Date.Instance.Soldiers[wherex].AttCD + LanguageUtils.GetTranslation("秒");

				BaseSoldierClass a = C_Date.Instance.Soldiers[wherex];
				string theSkillsString = "";
				// Only skills whose unlock level has been reached appear in the row, each in
				// brackets, in slot order 0 to 3; the Skills array needs at least four entries.
				if (a.Skills[0] != null && a.LV >= a.Skills[0].UnlockLV)
				{
						theSkillsString += "[" + LanguageUtils.GetTranslation("SkillName/" + a.Skills[0].SkillName) + "]";
				}
				if (a.Skills[1] != null && a.LV >= a.Skills[1].UnlockLV)
				{
						theSkillsString += "[" + LanguageUtils.GetTranslation("SkillName/" + a.Skills[1].SkillName) + "]";
				}
				if (a.Skills[2] != null && a.LV >= a.Skills[2].UnlockLV)
				{
						theSkillsString += "[" + LanguageUtils.GetTranslation("SkillName/" + a.Skills[2].SkillName) + "]";
				}
				if (a.Skills[3] != null && a.LV >= a.Skills[3].UnlockLV)
				{
						theSkillsString += "[" + LanguageUtils.GetTranslation("SkillName/" + a.Skills[3].SkillName) + "]";
				}
				theSoldierInShowPanel.transform.Find("txt_skills").GetComponent<Text>().text = theSkillsString;
		}

		/// <summary>
		/// Works as a toggle: with nothing selected the clicked row opens the panel, otherwise any
		/// click closes it, whichever row was clicked.
		/// </summary>
		public static void click_soldier(GameObject xGB)
		{
				if (theSelectSoldierNum == -1)
				{
						theSelectSoldierNum = getTheSoldierNum(xGB);
						show_SoldierInfo(theSelectSoldierNum);
						ScrollView_soldierInfo.gameObject.SetActive(true);
						Content_showSoldier.GetComponent<RectTransform>().anchoredPosition = new Vector2(-320, (280 + theSelectSoldierNum * 160));
				}
				else
				{
						ScrollView_soldierInfo.gameObject.SetActive(false);

						theSelectSoldierNum = -1;
				}
		}

		public void click_ScrollView_soldierInfo()
		{
				ScrollView_soldierInfo.gameObject.SetActive(false);
				theSelectSoldierNum = -1;
		}

		public static void click_TopBtn_HaveToDo_soldier()
		{
				ScrollView_soldierInfo.gameObject.SetActive(false);
				theSelectSoldierNum = -1;
		}

		/// <summary>
		/// Rebuilds the whole detail panel from the unit's current values; called on open, every
		/// frame while open, and after each upgrade.
		/// </summary>
		private static void show_SoldierInfo(int x)
		{
				BaseSoldierClass a = C_Date.Instance.Soldiers[x];
				// Hands C_JinHua the unit's place in the fixed name catalogue, which differs from
				// its index in the recruited list.
				C_JinHua.theSelectSoldier = getTheSoldierNumInAllSoldier(a.Name);
				info_txts[0].text = LanguageUtils.GetTranslation("SoliderDesc/" + a.Description);
				info_txts[1].text = LanguageUtils.GetTranslation("升级攻击力 等级") + " " + a.AddATK_LV;
				info_txts[2].text = LanguageUtils.GetTranslation("攻击力") + " + " + a.AddHowATK;
				// The "0,0" format keeps at least two digits, so a cost of 5 shows as "05" and
				// 1234 as "1,234".
				info_txts[3].text = String.Format("{0:0,0}", a.costGold_AddATK);
				if (C_Date.Instance.Gold < a.costGold_AddATK)
				{
						info_txts[3].GetComponent<Text>().color = Color.red;
				}
				else
				{
						info_txts[3].GetComponent<Text>().color = Color.black;
				}
				info_txts[5].text = LanguageUtils.GetTranslation("升级攻击速度 等级") + " " + a.costAttCD_LV;
				// Shows the cut the next speed upgrade will make: an interval of 1.5 gives
				// 1.5*0.01 = 0.015 seconds.
				info_txts[6].text = LanguageUtils.GetTranslation("攻击间隔") + " -" + theFourLittleNum(a.AttCD*0.01) + LanguageUtils.GetTranslation("秒");
				info_txts[7].text = String.Format("{0:0,0}", a.costGold_costAttCD);
				if (C_Date.Instance.Gold < a.costGold_costAttCD)
				{
						info_txts[7].GetComponent<Text>().color = Color.red;
				}
				else
				{
						info_txts[7].GetComponent<Text>().color = Color.black;
				}

				// A resource index of 6 or more means the unit has no resource cost, so both icons
				// are hidden and texts 4 and 8 keep their last values.
				if (a.ziYuan >= 6)
				{
						info_imgs[0].gameObject.SetActive(false);
						info_imgs[1].gameObject.SetActive(false);
				}
				else
				{
						info_imgs[0].GetComponent<Image>().overrideSprite = ZiYuanSprite.ZiYuanSprites[a.ziYuan];
						info_imgs[1].GetComponent<Image>().overrideSprite = ZiYuanSprite.ZiYuanSprites[a.ziYuan];
						info_txts[4].text = String.Format("{0:0,0}", a.costZiYuan_AddATK);
						info_txts[8].text = String.Format("{0:0,0}", a.costZiYuan_costAttCD);
						info_imgs[0].gameObject.SetActive(true);
						info_imgs[1].gameObject.SetActive(true);
						if (C_Date.Instance.ZiYuans[a.ziYuan] < a.costZiYuan_AddATK)
						{
								info_txts[4].GetComponent<Text>().color = Color.red;
						}
						else
						{
								info_txts[4].GetComponent<Text>().color = Color.black;
						}
						if (C_Date.Instance.ZiYuans[a.ziYuan] < a.costZiYuan_costAttCD)
						{
								info_txts[8].GetComponent<Text>().color = Color.red;
						}
						else
						{
								info_txts[8].GetComponent<Text>().color = Color.black;
						}
				}
            string theSkillsString = "";
				if (a.Skills[0] != null)
				{
						theSkillsString = "[" + LanguageUtils.GetTranslation("SkillName/" + a.Skills[0].SkillName) + "]";
						// Locked skills still show, with their unlock level in a brown rich-text
						// tag, so the Text component needs rich text enabled.
						if (a.LV < a.Skills[0].UnlockLV)
						{
								theSkillsString +="(<color=#A0522D>"+ LanguageUtils.GetTranslation("等级") + a.Skills[0].UnlockLV + LanguageUtils.GetTranslation("解锁") + "</color>)";
						}
						theSkillsString += "\n" + LanguageUtils.GetTranslation("SkillDesc/" + a.Skills[0].SkillDescription);
				}
				if (a.Skills[1] != null)
				{
						theSkillsString += "\n\n";
						theSkillsString += "[" + LanguageUtils.GetTranslation("SkillName/" + a.Skills[1].SkillName) + "]";
						if (a.LV < a.Skills[1].UnlockLV)
						{
								theSkillsString += "(<color=#A0522D>" + LanguageUtils.GetTranslation("等级") + a.Skills[1].UnlockLV + LanguageUtils.GetTranslation("解锁") + "</color>)";
						}
						theSkillsString += "\n" + LanguageUtils.GetTranslation("SkillDesc/" + a.Skills[1].SkillDescription);
				}
				if (a.Skills[2] != null)
				{
						theSkillsString += "\n\n";
						theSkillsString += "[" + LanguageUtils.GetTranslation("SkillName/" + a.Skills[2].SkillName) + "]";
						if (a.LV < a.Skills[2].UnlockLV)
						{
								theSkillsString += "(<color=#A0522D>" + LanguageUtils.GetTranslation("等级") + a.Skills[2].UnlockLV + LanguageUtils.GetTranslation("解锁") + "</color>)";
						}
						theSkillsString += "\n" + LanguageUtils.GetTranslation("SkillDesc/" + a.Skills[2].SkillDescription);
				}
				if (a.Skills[3] != null)
				{
						theSkillsString += "\n\n";
						theSkillsString += "[" + LanguageUtils.GetTranslation("SkillName/" + a.Skills[3].SkillName) + "]";
						if (a.LV < a.Skills[3].UnlockLV)
						{
								theSkillsString += "(<color=#A0522D>" + LanguageUtils.GetTranslation("等级") + a.Skills[3].UnlockLV + LanguageUtils.GetTranslation("解锁") + "</color>)";
						}
						theSkillsString += "\n" + LanguageUtils.GetTranslation("SkillDesc/" + a.Skills[3].SkillDescription);
				}
				info_txts[9].text = theSkillsString;
		}

		/// <summary>
		/// Finds the unit by comparing the row's shown name with each unit's translated name and
		/// takes the first match, so two units with the same translated name resolve to the earlier
		/// one.
		/// </summary>
		private static int getTheSoldierNum(GameObject xGB)
		{
				string a = xGB.transform.Find("txt_name").GetComponent<Text>().text;
				int b = -1;
				for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
				{
						if (a.Equals(LanguageUtils.GetTranslation("SoliderName/" + C_Date.Instance.Soldiers[i].Name)))
						{
								b = i;
								break;
						}
				}
				// An unmatched name is logged as an error and falls back to index 0 rather than
				// -1.
				if (b == -1)
				{
						Debug.LogError("!!!");
						b = 0;
				}

				return b;
		}

		/// <summary>
		/// Maps a unit's untranslated name to its fixed catalogue index, 0 to 40, and returns -1
		/// for any other name.
		/// </summary>
		private static int getTheSoldierNumInAllSoldier(string tSoldierName)
		{
                int a = -1;
                switch (tSoldierName)
				{
						case "初级士兵":
								a = 0;
								break;
						case "厨子战士":
								a = 1;
								break;
						case "女弓手":
								a = 2;
								break;
						case "女刀客":
								a = 3;
								break;
						case "鹿战士":
								a = 4;
								break;
						case "猴子战士":
								a = 5;
								break;
						case "精怪战士":
								a = 6;
								break;
						case "精怪火术士":
								a = 7;
								break;
						case "皇家侍卫":
								a = 8;
								break;
						case "人马射手":
								a = 9;
								break;
						case "烟雾战士":
								a = 10;
								break;
						case "皇家骑士":
								a = 11;
								break;
						case "小人火剑士":
								a = 12;
								break;
						case "小人冰魂使":
								a = 13;
								break;
						case "小人风战士":
								a = 14;
								break;
						case "小人魔导士":
								a = 15;
								break;
						case "疾忍者":
								a = 16;
								break;
						case "鸦天狗":
								a = 17;
								break;
						case "赤恶鬼":
								a = 18;
								break;
						case "柳剑客":
								a = 19;
								break;
						case "天使战士":
								a = 20;
								break;
						case "丰收天使":
								a = 21;
								break;
						case "熔岩魔像":
								a = 22;
								break;
						case "夜剑客":
								a = 23;
								break;
						case "惩戒天使":
								a = 24;
								break;
						case "大法师":
								a = 25;
								break;
						case "传说剑卫":
								a = 26;
								break;
						case "冰霜女皇":
								a = 27;
								break;
						case "圣天使":
								a = 28;
								break;
						case "冰之女儿":
								a = 29;
								break;
						case "八岐大蛇":
								a = 30;
								break;
						case "时之魔神":
								a = 31;
								break;
						case "远古龙鲨":
								a = 32;
								break;
						case "万之恶魔":
								a = 33;
								break;
						case "神鸡":
								a = 34;
								break;
						case "蓝幼龙":
								a = 35;
								break;
						case "白龙驹":
								a = 36;
								break;
						case "弗尔大帝":
								a = 37;
								break;
						case "远古火鸟":
								a = 38;
								break;
						case "猫商人":
								a = 39;
								break;
						case "解封魔女":
								a = 40;
								break;
				}
				return a;
		}

		/// <summary>
		/// Called once per upgrade of either kind, so level counts attack and speed upgrades
		/// together; the milestone bonuses fire only on the exact levels 50, 75 and 100.
		/// </summary>
		private static void LvUP(int x)
		{
				BaseSoldierClass who = C_Date.Instance.Soldiers[x];
				who.LV++;

				C_SpellSkill.toCheckSkill_LvUp(x);
				C_SpellSkill.toCheckSkill_LvUp_common(x);

				if (who.LV == 50)
				{
						// At level 50 attack and per-upgrade gain both double; an attack of 1,000
						// with a gain of 40 becomes 2,000 and 80.
						who.ATK += who.ATK;
						who.AddHowATK += who.AddHowATK;
				}
				if (who.LV == 75)
				{
						// At level 75 the interval loses 20% truncated to four decimals: 1.5
						// becomes 1.5 - 0.3 = 1.2, never below 0.02.
						who.AttCD -= theFourLittleNum(who.AttCD * 0.2);
						if (who.AttCD < 0.02)
								who.AttCD = 0.02;
				}
				if (who.LV == 100)
				{
						who.ATK += who.ATK;
						who.AddHowATK += who.AddHowATK;

						who.AttCD -= theFourLittleNum(who.AttCD * 0.2);
						if (who.AttCD < 0.02)
								who.AttCD = 0.02;
				}
		}

		/// <summary>
		/// Buys up to Soldier_ShengJiBeiShu upgrades in one click and stops at the first that
		/// fails, so a shortfall on the third of five buys only two.
		/// </summary>
		public void click_upATK()
		{
				for (int i = 0; i < C_Date.Instance.Soldier_ShengJiBeiShu; i++)
				{
						if (!click_upATK_two())
						{
								break;
						}
				}
		}

		/// <summary>
		/// Returns true after one paid upgrade; false when no unit is selected, attack has reached
		/// the cap, or funds are short.
		/// </summary>
		public bool click_upATK_two()
		{
				 
				if (theSelectSoldierNum != -1)
				{



						BaseSoldierClass who = C_Date.Instance.Soldiers[theSelectSoldierNum];



						// 9000000000000000000 is the attack ceiling, just under long.MaxValue of
						// about 9.22e18.
						if (who.ATK < 9000000000000000000)
						{
								if (C_Date.Instance.Gold >= who.costGold_AddATK && C_Date.Instance.ZiYuans[who.ziYuan] >= who.costZiYuan_AddATK)
								{
										C_Client.cost_Gold(who.costGold_AddATK);
										// Gold is always charged, but the resource only when the
										// unit has one of the six resource types.
										if (who.ziYuan < 6)
										{
												C_pan_ZiYuan.changeZiYuan(who.ziYuan, -1 * who.costZiYuan_AddATK);
										}

										upATK(theSelectSoldierNum);
										show_SoldierInfo(theSelectSoldierNum);
								}
								else
								{

										// The message lists each missing currency, gold first and
										// then the resource name from returnTheZiYuanName.
										string a = "";
										if (C_Date.Instance.Gold < who.costGold_AddATK)
										{
												a += "金币 ";
										}
										if (C_Date.Instance.ZiYuans[who.ziYuan] < who.costZiYuan_AddATK)
										{
												a += returnTheZiYuanName(who.ziYuan);
										}
										a += "不足。";
										C_Client.show_littleNews(a);
										return false;
								}
						}
						else
						{
								C_Client.show_littleNews("攻击力已达极限，不能再升级！");
								return false;
						}
				}
				else
				{
						return false;
				}
				return true;
		}

		/// <summary>
		/// Applies an upgrade without charging gold or resources and without redrawing the detail
		/// panel.
		/// </summary>
		public static void to_upATK(int x)
		{
				upATK(x);
		}

		private static void upATK(int x)
		{

				BaseSoldierClass who = C_Date.Instance.Soldiers[x];

				// A sum that wraps past long's range turns negative and fails the > 0 test, so
				// attack is pinned to the cap.
				if (who.ATK + who.AddHowATK < 9000000000000000000 && who.ATK + who.AddHowATK > 0)
				{
						who.ATK += who.AddHowATK;
				}
				else
				{
						who.ATK =9000000000000000000;
				}

				who.AddATK_LV++;
				// Both gold costs rise after every upgrade of either kind, so buying attack also
				// makes speed dearer.
				UpLvAddCost(x);
				if (who.ziYuan < 6)
				{
						// Both resource costs rise 6.5% truncated, at least 1: 100 becomes 106 and
						// 10 becomes 11.
						long tempAdd_Add=(long)(who.costZiYuan_AddATK * 0.065);
						if (tempAdd_Add <= 0)
						{
								tempAdd_Add = 1;
						}
						long tempAdd_Att=(long)(who.costZiYuan_costAttCD * 0.065);
						if (tempAdd_Att <= 0)
						{
								tempAdd_Att = 1;
						}
						who.costZiYuan_AddATK += tempAdd_Add;
						who.costZiYuan_costAttCD += tempAdd_Att;
				}

				C_SpellSkill.toCheckSkill_ATKLvUp(x);
				C_SpellSkill.toCheckSkill_ATKLvUp_common(x);
				// LvUP runs after attack has gained the old AddHowATK, so at level 50 the doubling
				// also takes in this upgrade's gain.
				LvUP(x);
				// Every fifth attack upgrade raises the gain by half, truncated: 10 becomes 15. A
				// gain of 1 adds 0, and the check on the new value then adds 1, making 2.
				if (who.AddATK_LV % 5 == 0)
				{
						 who.AddHowATK += (long)(who.AddHowATK * 0.5);
						if ((long)(who.AddHowATK * 0.5)<=0)
						{
								who.AddHowATK += 1;
						}
				}
				showSoldierDate(x);
		}


		public void click_Up_costAttCD()
		{
				for (int i = 0; i < C_Date.Instance.Soldier_ShengJiBeiShu; i++)
				{
						if (!click_Up_costAttCD_two())
						{
								break;
						}
				}
		}

		/// <summary>
		/// Mirrors click_upATK_two for attack interval; it stops once the interval is 0.02 or less.
		/// </summary>
		public bool click_Up_costAttCD_two()
		{
				if (theSelectSoldierNum != -1)
				{
						BaseSoldierClass who = C_Date.Instance.Soldiers[theSelectSoldierNum];

						if (who.AttCD > 0.02)
						{
								if (C_Date.Instance.Gold >= who.costGold_costAttCD && C_Date.Instance.ZiYuans[who.ziYuan] >= who.costZiYuan_costAttCD)
								{
										C_Client.cost_Gold(who.costGold_costAttCD);
										if (who.ziYuan < 6)
										{
												C_pan_ZiYuan.changeZiYuan(who.ziYuan, -1 * who.costZiYuan_costAttCD);
										}

										upAttCD(theSelectSoldierNum);
										show_SoldierInfo(theSelectSoldierNum);
								}
								else
								{
										string a = "";
										if (C_Date.Instance.Gold < who.costGold_costAttCD)
										{
												a += "金币 ";
										}
										if (C_Date.Instance.ZiYuans[who.ziYuan] < who.costZiYuan_costAttCD)
										{
												a += returnTheZiYuanName(who.ziYuan);
										}
										a += "不足。";
										C_Client.show_littleNews(a);
										return false;
								}
						}
						else
						{
								C_Client.show_littleNews("攻击速度已达极限，不能再升级！");
								return false;
						}
				}
				else
				{
						return false;
				}
				return true;
		}

		public static void to_upAttCD(int x)
		{
				upAttCD(x);
		}

		private static void upAttCD(int x)
		{
				BaseSoldierClass who = C_Date.Instance.Soldiers[x];

				// Cuts 1% of the interval truncated to four decimals, e.g. 1.0 becomes 0.99,
				// floored at 0.02.
				who.AttCD-=theFourLittleNum(who.AttCD * 0.01);
				if (who.AttCD < 0.02)
				{
						who.AttCD = 0.02;
				}

				who.costAttCD_LV++;
				UpLvAddCost(x);
				if (who.ziYuan < 6)
				{
						long tempAdd_Add=(long)(who.costZiYuan_AddATK * 0.065);
						if (tempAdd_Add <= 0)
						{
								tempAdd_Add = 1;
						}
						long tempAdd_Att=(long)(who.costZiYuan_costAttCD * 0.065);
						if (tempAdd_Att <= 0)
						{
								tempAdd_Att = 1;
						}
						who.costZiYuan_AddATK += tempAdd_Add;
						who.costZiYuan_costAttCD += tempAdd_Att;
				}
				C_SpellSkill.toCheckSkill_AttCDLvUp(x);
				C_SpellSkill.toCheckSkill_AttCDLvUp_common(x);
				LvUP(x);
				showSoldierDate(x);
		}

		/// <summary>
		/// Truncates toward zero to four decimals via an int cast: 1.23456 gives 12345, then
		/// 1.2345.
		/// </summary>
		private static  double theFourLittleNum(double anum)
		{
				int b = (int)(anum * 10000);
				return b * 0.0001;
		}

		private static void UpLvAddCost(int x)
		{
				BaseSoldierClass who = C_Date.Instance.Soldiers[x];

				// Each gold cost grows 15% truncated: 1,000 becomes 1,150, while a cost of 6 or
				// less adds 0 and stays the same.
				long g = (long)(who.costGold_AddATK * 0.15);

				
				// If the sum reaches the ceiling or wraps negative, the cost is pinned to the same
				// ceiling that caps attack.
				if (who.costGold_AddATK + g < 9000000000000000000 && who.costGold_AddATK + g >= 0)
				{
						who.costGold_AddATK += g;
				}
				else
				{
						who.costGold_AddATK = 9000000000000000000;
				}

				g = (long)(who.costGold_costAttCD * 0.15);

				if (who.costGold_costAttCD + g < 9000000000000000000 && who.costGold_costAttCD + g >= 0)
				{
						who.costGold_costAttCD += g;
				}
				else
				{
						who.costGold_costAttCD = 9000000000000000000;
				}
		}

		/// <summary>
		/// Gives the name of resource types 0 to 5 for shortfall messages and an empty string for
		/// any other index.
		/// </summary>
		private static string returnTheZiYuanName(int x)
		{
				string a = "";
				switch (x)
				{
						case 0:
								a = "面包";
								break;
						case 1:
								a = "钢铁";
								break;
						case 2:
								a = "冰霜";
								break;
						case 3:
								a = "烈焰";
								break;
						case 4:
								a = "魔能";
								break;
						case 5:
								a = "神圣";
								break;

				}
				return a;
		}

		/// <summary>
		/// Adds any amount to a unit's attack under the same ceiling rule as upATK, then redraws
		/// only its list row.
		/// </summary>
		public static void public_addATK(int who, long addHow)
		{
				BaseSoldierClass a = C_Date.Instance.Soldiers[who];

				if (a.ATK + addHow < 9000000000000000000 && a.ATK + addHow > 0)
				{
						a.ATK += addHow;
				}
				else
				{
						a.ATK = 9000000000000000000;
				}
				showSoldierDate(who);
		}
}
