/*
 * Waits one second after Start using Timer, then loads Scene_Main, so loading Scene_null acts as a
 * full reload of the game.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneNullUse : MonoBehaviour
{



    // Start is called before the first frame update
    void Start()
    {
        Timer.Wait(1, () =>
        {
                SceneManager.LoadScene("Scene_Main");
            
        });

    }

}
