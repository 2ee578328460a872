/*
 * Tutorial button behaviours. Two components attach two click listeners to their own Button: first
 * the game action the step teaches, then the C_Client tutorial handler with the button's
 * GameObject. The third component loads the language setting on Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonClick_jiaoCheng_one : MonoBehaviour
{
    void Start()
    {
        Button btn = this.GetComponent<Button>();//转换类型
        // Listeners fire in the order they were added, so the click on Soldier_imgs[0] runs before
        // C_Client.click_jiaoCheng_one.
        btn.onClick.AddListener(() =>
        {
            C_pan_Soldier.click_soldier(C_Date.Instance.Soldier_imgs[0].gameObject);
        });
        btn.onClick.AddListener(() => {
            C_Client.click_jiaoCheng_one(gameObject); });
    }
}
public class ButtonClick_jiaoCheng_three : MonoBehaviour
{
    void Start()
    {
        Button btn = this.GetComponent<Button>();//转换类型
        // Opening the hire slider runs before the tutorial handler receives this button.
        btn.onClick.AddListener(() => { TheTopSliderControl.OnButtonClick_guyong(); });
        btn.onClick.AddListener(() => {
            C_Client.click_jiaoCheng_three(gameObject); });
    }
}

public class JiaoCheng_BeChinese : MonoBehaviour
{
    void Start()
    {
        LanguageSettingBehaviour.LoadLanguage();
    }
}
