// Stand-in for UnityMainThreadDispatcher, the script that runs work queued from other threads on Unity's
// main thread. It is a stand-in: only Instance() and Enqueue(IEnumerator), which the scripts call. The
// queued coroutine is handed to the engine stand-in's frame loop (EngineLoop.Post) and started there on a
// hidden object that survives scene loads.
using System.Collections;
using UnityEngine;

public class UnityMainThreadDispatcher
{
    private static readonly UnityMainThreadDispatcher instance = new UnityMainThreadDispatcher();
    private Runner runner;

    public static UnityMainThreadDispatcher Instance()
    {
        return instance;
    }

    /// <summary>Starts the coroutine on the frame loop's thread at its next frame.</summary>
    public void Enqueue(IEnumerator action)
    {
        EngineLoop.Post(() =>
        {
            if (runner == null)
            {
                GameObject go = new GameObject("UnityMainThreadDispatcher");
                Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<Runner>();
            }
            runner.StartCoroutine(action);
        });
    }

    /// <summary>The component the queued coroutines run on.</summary>
    public class Runner : MonoBehaviour
    {
    }
}
