/*
 * Copies the five prefab references assigned on this component into the UIManager singleton when
 * Configure runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIConfig : ConfigBehaviour
{
    public Image littleNewPrefab, popupUIPrefab, conformUIPrefab, waitingUIPrefab;
    public PlayerNamePanelController playerNamePrefab;

    public override void Configure()
    {
        // Each field is copied as it is, so a prefab left empty in the inspector reaches UIManager
        // as null.
        Singleton<UIManager>.Instance.littleNewPrefab = littleNewPrefab;
        Singleton<UIManager>.Instance.popupUIPrefab = popupUIPrefab;
        Singleton<UIManager>.Instance.conformUIPrefab = conformUIPrefab;
        Singleton<UIManager>.Instance.waitingUIPrefab = waitingUIPrefab;
        Singleton<UIManager>.Instance.playerNamePrefab = playerNamePrefab;
    }
}
