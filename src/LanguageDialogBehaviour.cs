/*
 * When the player confirms, this persists the pending language name and loads Scene_null.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LanguageDialogBehaviour : MonoBehaviour
{

	public void ButtonYes()
	{
		LanguageSettingBehaviour.SaveLanguage();
		SceneManager.LoadScene("Scene_null");
	}
}
