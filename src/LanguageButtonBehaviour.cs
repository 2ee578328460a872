/*
 * Stores the chosen language name in LanguageSettingBehaviour, writes it and the game save to
 * storage, then loads Scene_Main.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LanguageButtonBehaviour : MonoBehaviour
{

	public void SaveLanguage(string language)
	{
		// The static field must be set before SaveLanguage, which ignores an empty name.
		LanguageSettingBehaviour.lastLanguageName = language;
		LanguageSettingBehaviour.SaveLanguage();
		C_SaveLoad.toSaveGame(false, false);
		SceneManager.LoadScene("Scene_Main");
	}
}
