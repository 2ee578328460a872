/*
 * Holds only an inspector-editable URL string, sampleURL, and has no logic.
 */
using UnityEngine;

public class ShareURLBehaviour : MonoBehaviour
{
    public string sampleURL = "https://www.taptap.com/app/APP_ID";
}
