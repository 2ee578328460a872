/*
 * Hooks the Button on the same GameObject so that a click passes that GameObject to
 * C_pan_GuYong.click_GuYong.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuYongClick : MonoBehaviour
{
    void Start()
    {
        Button btn = this.GetComponent<Button>();//转换类型
        btn.onClick.AddListener(() => {
            C_pan_GuYong.click_GuYong(gameObject); });
    }

}
