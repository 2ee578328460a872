/*
 * Holds only inspector references to a name input field and a button.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerNamePanelController : MonoBehaviour
{
    public InputField input;
    public Button button;
}
