using UnityEngine;
using UnityEngine.UI;

public class ZiYuanSprite : MonoBehaviour
{
    //下标即资源编号 ziYuan：0面包 1钢铁 2冰霜 3烈焰 4魔能 5神圣（ziYuan >= 6 不需要资源，不显示图像）
    public Sprite[] ZiYuanSprites_public = new Sprite[6];//通过公有函数赋值进入静态的私有函数
    public static Sprite[] ZiYuanSprites = new Sprite[6];//通过公有函数赋值进入静态的私有函数
    void Start()
    {
        for (int i = 0; i < ZiYuanSprites_public.Length; i++)
        {
            ZiYuanSprites[i] = ZiYuanSprites_public[i];
        }
    }
}
