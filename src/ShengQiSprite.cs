/*
 * Maps a 神器 name to its sprite. Start copies the inspector array into a static array, so any code
 * can call the static lookup once Start has run. The switch pairs each of 17 names with a fixed
 * index, so the inspector order must match those indices. An unknown name logs an error and
 * returns null, and so does a known name whose slot was left empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShengQiSprite : MonoBehaviour
{
    //下标即神器的编号 BianHao（C_Date.firstSetShengQi_All 中 ShengQis_All 的顺序）
    public Sprite[] ShengQiSprites_public = new Sprite[17];//通过公有函数赋值进入静态的私有函数
    public static Sprite[] ShengQiSprites = new Sprite[17];//通过公有函数赋值进入静态的私有函数
    void Start()
    {
        // The inspector array must hold at most 17 entries, the size of the static array it is
        // copied into.
        for (int i = 0; i < ShengQiSprites_public.Length; i++)
        {
            ShengQiSprites[i] = ShengQiSprites_public[i];
        }
    }
    public static Sprite whatShengQiSpriteUWant(string ShengQiName)
    {
        Sprite ShengQiSprite = null;
        switch (ShengQiName)
        {
            // Each later case reads the next index, ending at 16 for 圣龙项链.
            case "光之圣剑":
                ShengQiSprite = ShengQiSprites[0];
                break;
            case "魔之圣剑":
                ShengQiSprite = ShengQiSprites[1];
                break;
            case "火焰圣剑":
                ShengQiSprite = ShengQiSprites[2];
                break;
            case "冰霜圣剑":
                ShengQiSprite = ShengQiSprites[3];
                break;
            case "丰收之叶":
                ShengQiSprite = ShengQiSprites[4];
                break;
            case "大魔法帽":
                ShengQiSprite = ShengQiSprites[5];
                break;
            case "黄金之心":
                ShengQiSprite = ShengQiSprites[6];
                break;
            case "红龙之心":
                ShengQiSprite = ShengQiSprites[7];
                break;
            case "摄取之爪":
                ShengQiSprite = ShengQiSprites[8];
                break;
            case "钢炼拳套":
                ShengQiSprite = ShengQiSprites[9];
                break;
            case "光之匕首":
                ShengQiSprite = ShengQiSprites[10];
                break;
            case "魔之匕首":
                ShengQiSprite = ShengQiSprites[11];
                break;
            case "焰之匕首":
                ShengQiSprite = ShengQiSprites[12];
                break;
            case "冰之匕首":
                ShengQiSprite = ShengQiSprites[13];
                break;
            case "力量巨剑":
                ShengQiSprite = ShengQiSprites[14];
                break;
            case "黄金权杖":
                ShengQiSprite = ShengQiSprites[15];
                break;
            case "圣龙项链":
                ShengQiSprite = ShengQiSprites[16];
                break;

            default:
                Debug.LogError("神器图像！！！");
                break;
        }

        return ShengQiSprite;
    }
}
