/*
 * In Start, sets the attached Text's font size from one of two inspector values, using the Chinese
 * size only when the current language is exactly "Chinese".
 */
using UnityEngine;
using I2.Loc;
using UnityEngine.UI;

public class TextBeSmall_Common : MonoBehaviour
{
    protected Text text;

    public int TextFontSize_Chinese;
    public int TextFontSize_English;

    void Start()
    {
        text =this. GetComponent<Text>();
        if (LocalizationManager.CurrentLanguage == "Chinese")
        {
            text.fontSize = TextFontSize_Chinese;
        }
        else
        {
            text.fontSize = TextFontSize_English;

        }
    }

}
