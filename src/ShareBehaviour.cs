/*
 * Share only forwards to Singleton<Mob_Share>.Instance.toShare().
 */
using UnityEngine;
using UnityEngine.UI;

public class ShareBehaviour : MonoBehaviour
{
    public void Share()
    {
        Singleton<Mob_Share>.Instance.toShare();
    }
}
