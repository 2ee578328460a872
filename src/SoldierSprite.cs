/*
 * Maps a 佣兵 name to its portrait. Start copies the inspector sprites into a static array, so any
 * code can call the static lookup without a reference to this component. The switch ties each name
 * to a fixed slot: 0 to 40 in one run, then 41 to 43 for three extra names, so the inspector order
 * has to follow that mapping. A lookup made before Start, or for a name the switch does not list,
 * returns null.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoldierSprite : MonoBehaviour
{
    //顺序：C_Date.firstSetGuYong 中 guYongs 的顺序（0~40），然后 小勇者、魔幻法师、小人霜法师
    public Sprite[] SoldierSprites_public = new Sprite[44];//通过公有函数赋值进入静态的私有函数
    /// <summary>
    /// Shared by every instance; if two of these components exist, the one whose Start runs last
    /// overwrites the slots.
    /// </summary>
    public static Sprite[] SoldierSprites = new Sprite[44];//通过公有函数赋值进入静态的私有函数
    void Start()
    {
        // The public array must not exceed 44 entries, the size of the static array; a shorter one
        // leaves the remaining slots null.
        for (int i = 0; i < SoldierSprites_public.Length; i++)
        {
            SoldierSprites[i] = SoldierSprites_public[i];
        }
    }
    public static Sprite whatSoldierSpriteUWant(string SoldierName)
    {
        // Stays null for any name that matches no case.
        Sprite SoldierSprite = null;
        // Matching is an exact, case-sensitive string comparison, so any other spelling of a name
        // falls through to default.
        switch (SoldierName)
        {
            // Slots 0 to 40 follow case order and every case reads a distinct index, so each
            // sprite belongs to exactly one name.
            case "初级士兵":
                // For example, 初级士兵 reads slot 0 and 解封魔女 reads slot 40.
                SoldierSprite = SoldierSprites[0];
                break;
            case "厨子战士":
                SoldierSprite = SoldierSprites[1];
                break;
            case "女弓手":
                SoldierSprite = SoldierSprites[2];
                break;
            case "女刀客":
                SoldierSprite = SoldierSprites[3];
                break;
            case "鹿战士":
                SoldierSprite = SoldierSprites[4];
                break;
            case "猴子战士":
                SoldierSprite = SoldierSprites[5];
                break;
            case "精怪战士":
                SoldierSprite = SoldierSprites[6];
                break;
            case "精怪火术士":
                SoldierSprite = SoldierSprites[7];
                break;
            case "皇家侍卫":
                SoldierSprite = SoldierSprites[8];
                break;
            case "人马射手":
                SoldierSprite = SoldierSprites[9];
                break;
            case "烟雾战士":
                SoldierSprite = SoldierSprites[10];
                break;
            case "皇家骑士":
                SoldierSprite = SoldierSprites[11];
                break;
            case "小人火剑士":
                SoldierSprite = SoldierSprites[12];
                break;
            case "小人冰魂使":
                SoldierSprite = SoldierSprites[13];
                break;
            case "小人风战士":
                SoldierSprite = SoldierSprites[14];
                break;
            case "小人魔导士":
                SoldierSprite = SoldierSprites[15];
                break;
            case "疾忍者":
                SoldierSprite = SoldierSprites[16];
                break;
            case "鸦天狗":
                SoldierSprite = SoldierSprites[17];
                break;
            case "赤恶鬼":
                SoldierSprite = SoldierSprites[18];
                break;
            case "柳剑客":
                SoldierSprite = SoldierSprites[19];
                break;
            case "天使战士":
                SoldierSprite = SoldierSprites[20];
                break;
            case "丰收天使":
                SoldierSprite = SoldierSprites[21];
                break;
            case "熔岩魔像":
                SoldierSprite = SoldierSprites[22];
                break;
            case "夜剑客":
                SoldierSprite = SoldierSprites[23];
                break;
            case "惩戒天使":
                SoldierSprite = SoldierSprites[24];
                break;
            case "大法师":
                SoldierSprite = SoldierSprites[25];
                break;
            case "传说剑卫":
                SoldierSprite = SoldierSprites[26];
                break;
            case "冰霜女皇":
                SoldierSprite = SoldierSprites[27];
                break;
            case "圣天使":
                SoldierSprite = SoldierSprites[28];
                break;
            case "冰之女儿":
                SoldierSprite = SoldierSprites[29];
                break;
            case "八岐大蛇":
                SoldierSprite = SoldierSprites[30];
                break;
            case "时之魔神":
                SoldierSprite = SoldierSprites[31];
                break;
            case "远古龙鲨":
                SoldierSprite = SoldierSprites[32];
                break;
            case "万之恶魔":
                SoldierSprite = SoldierSprites[33];
                break;
            case "神鸡":
                SoldierSprite = SoldierSprites[34];
                break;
            case "蓝幼龙":
                SoldierSprite = SoldierSprites[35];
                break;
            case "白龙驹":
                SoldierSprite = SoldierSprites[36];
                break;
            case "弗尔大帝":
                SoldierSprite = SoldierSprites[37];
                break;
            case "远古火鸟":
                SoldierSprite = SoldierSprites[38];
                break;
            case "猫商人":
                SoldierSprite = SoldierSprites[39];
                break;
            case "解封魔女":
                SoldierSprite = SoldierSprites[40];
                break;
            // The three names after 解封魔女 take slots 41 to 43, past the 0 to 40 run.
            case "小勇者":
                SoldierSprite = SoldierSprites[41];
                break;
            case "魔幻法师":
                SoldierSprite = SoldierSprites[42];
                break;
            case "小人霜法师":
                SoldierSprite = SoldierSprites[43];
                break;

            // Logs an error and still returns null, so callers must check the result before using
            // it.
            default:
                Debug.LogError("佣兵图像！！！");
                break;
        }

        return SoldierSprite;
    }
}
