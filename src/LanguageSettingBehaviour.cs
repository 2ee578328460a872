/*
 * Keeps the pending language choice in a static field and writes it to PlayerPrefs under
 * LanguageNameKey. LoadLanguage reads it back and applies it to I2's LocalizationManager only when
 * that language exists.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

public class LanguageSettingBehaviour : MonoBehaviour {

	public static string LanguageNameKey = "LanguageName";

	public static string lastLanguageName = "";

	// Use this for initialization
	void Start(){
		UpdateAllButtons();
	}
	
	
  public static void SaveLanguage()
  {
    // A null or empty name is never written, so an earlier saved choice stays in place.
    if(string.IsNullOrEmpty(lastLanguageName)){
      return;
    }
    PlayerPrefs.SetString(LanguageNameKey, lastLanguageName);
  }


  public static void LoadLanguage()
  {
	string languageName = PlayerPrefs.GetString(LanguageNameKey);
	print("languageName:" + languageName) ; 

	// A missing key reads back as an empty string, which fails this check and leaves the current
	// language unchanged.
	if(LocalizationManager.HasLanguage(languageName))
	{
		LocalizationManager.CurrentLanguage = languageName;
	}
  }

  private void UpdateAllButtons()
  {
    string languageName = PlayerPrefs.GetString(LanguageNameKey);
  }
}
