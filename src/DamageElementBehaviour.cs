using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 伤害排行的一行（预制体 pf_aTiao_DamPaiHang 上），SetData 把一条 DamageElement 显示出来。
/// </summary>
public class DamageElementBehaviour : MonoBehaviour
{
    public Text txt_index;          //名次
    public Text txt_name;           //士兵名字
    public Text txt_damage;         //伤害
    public Image img_bar;           //伤害条

    public void SetData(DamageElement data)
    {
        txt_index.text = data.index.ToString();
        txt_name.text = LanguageUtils.GetTranslation("SoliderName/" + data.soliderName);
        txt_damage.text = data.damageString;
        img_bar.fillAmount = data.damagePercent / 1000f;
    }
}
