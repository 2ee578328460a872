/*
 * On Start, keeps this object active only when the running platform appears in platforms; an empty
 * array always hides it.
 */
using UnityEngine;

public class PlatformActiveController : MonoBehaviour
{
    public RuntimePlatform[] platforms;

    void Start()
    {
        bool check = false;
        foreach (var platform in platforms)
        {
            if (Application.platform == platform)
            {
                check = true;
                break;
            }
        }

        gameObject.SetActive(check);
    }

    void Update()
    {

    }
}
