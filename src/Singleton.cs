/*
 * Lazily finds the first T in the scene, or creates a GameObject named after T and adds T to it.
 * Only that newly created object is marked DontDestroyOnLoad; an instance already placed in the
 * scene is not marked here.
 */
using UnityEngine;

/// <summary>
/// 管理类的单例：场景里有就用场景里的，没有就新建一个物体挂上，切换场景不销毁
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
                if (_instance == null)
                {
                    _instance = new GameObject(typeof(T).Name).AddComponent<T>();
                    DontDestroyOnLoad(_instance.gameObject);
                }
            }
            return _instance;
        }
    }

    public void Log(string msg)
    {
        Debug.Log("[" + typeof(T).Name + "] " + msg);
    }
}
