/*
 * Deletes all saved preferences through SavePrefsManager, then loads the scene Scene_null.
 */
using UnityEngine;

public class ResetTheGame : MonoBehaviour {
	public void click_ResetTheGame()
	{
		SavePrefsManager.DeleteAll();
		UnityEngine.SceneManagement.SceneManager.LoadScene("Scene_null");
	}
}
