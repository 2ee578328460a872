/*
 * Copies ten inspector-assigned sprites into the static NumSprites array at Start, so other code
 * can read them by index.
 */
using UnityEngine;
using UnityEngine.UI;
public class NumSprite : MonoBehaviour
{
    public Sprite[] NumSprites_public = new Sprite[10];//通过公有函数赋值进入静态的私有函数
    public static Sprite[] NumSprites = new Sprite[10];//通过公有函数赋值进入静态的私有函数
    void Start()
    {
        for (int i = 0; i < 10; i++)
        {
            NumSprites[i] = NumSprites_public[i];
        }
    }
}
