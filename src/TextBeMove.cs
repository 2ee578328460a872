/*
 * Sets the object's local x once in Awake, based on the current I2 Localization language. Exactly
 * "Chinese" uses the Chinese value and any other language the English one; y is kept and z becomes
 * 0.
 */
using UnityEngine;
using I2.Loc;

public class TextBeMove : MonoBehaviour
{
    protected GameObject text;
    public int TextlocalPositionX_Chinese;
    public int TextlocalPositionX_English;

    private void Awake()
    {
        text = this.gameObject;
        if (LocalizationManager.CurrentLanguage == "Chinese")
        {
              text.transform.localPosition = new Vector2(TextlocalPositionX_Chinese, text.transform.localPosition.y);
        }
        else
        {
             text.transform.localPosition = new Vector2(TextlocalPositionX_English, text.transform.localPosition.y);

        }
    }

}
