/*
 * Holds the boss sprites in a static array indexed by boss number, filled at Start from the slots
 * set in the inspector, and maps a boss name to its sprite through a fixed name-to-index switch.
 */
using UnityEngine;
using UnityEngine.UI;

public class BOSSSprite : MonoBehaviour
{
    public Sprite[] BOSSSprites_public = new Sprite[17];//通过公有函数赋值进入静态的私有函数
    /// <summary>
    /// This is the static copy that other classes read, such as C_Win_New indexing it by
    /// C_Date.Instance.WhichBOSS. Every slot holds null until Start has run.
    /// </summary>
    public static Sprite[] BOSSSprites = new Sprite[17];//通过公有函数赋值进入静态的私有函数
    void Start()
    {
        // Copies by index, so the order of the sprites in the inspector array is the boss order.
        for (int i = 0; i < BOSSSprites_public.Length; i++)
        {
            BOSSSprites[i] = BOSSSprites_public[i];
        }
    }
    public static Sprite whatBOSSSpriteUWant(string BOSSName)
    {
        Sprite BOSSSprite = null;
        // Each listed name gives one index from 0 to 16. An unknown name logs an error and leaves
        // the result null, so the caller gets null instead of an exception.
        switch (BOSSName)
        {
            case "地狱恶犬":
                BOSSSprite = BOSSSprites[0];
                break;

            case "地狱三头犬":
                BOSSSprite = BOSSSprites[1];
                break;
            case "邪恶小龙师":
                BOSSSprite = BOSSSprites[2];
                break;

            case "邪恶小龙尊":
                BOSSSprite = BOSSSprites[3];
                break;
            case "虚空之虫":
                BOSSSprite = BOSSSprites[4];
                break;
            case "地食龙":
                BOSSSprite = BOSSSprites[5];
                break;
            case "黑暗守卫":
                BOSSSprite = BOSSSprites[6];
                break;
            case "混沌之眼":
                BOSSSprite = BOSSSprites[7];
                break;
            case "腐岩巨人":
                BOSSSprite = BOSSSprites[8];
                break;
            case "狰之刻印":
                BOSSSprite = BOSSSprites[9];
                break;
            case "地陨龙":
                BOSSSprite = BOSSSprites[10];
                break;

            case "红刹龙":
                BOSSSprite = BOSSSprites[11];
                break;
            case "冥王龙":
                BOSSSprite = BOSSSprites[12];
                break;
            case "圣空龙":
                BOSSSprite = BOSSSprites[13];
                break;

            case "星陨龙":
                BOSSSprite = BOSSSprites[14];
                break;

            case "炼狱红刹龙":
                BOSSSprite = BOSSSprites[15];
                break;

            case "地圣龙":
                BOSSSprite = BOSSSprites[16];
                break;

            default:
                Debug.LogError("BOSS图像！！！");
                break;
        }

        return BOSSSprite;
    }
}
