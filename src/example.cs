using UnityEngine;
public class example : MonoBehaviour
{
    public float updateInterval = 0.5f;
    private double lastInterval; // Last interval end time
    private int frames = 0; // Frames over current interval
    private float fps; // Current FPS
    // Use this for initialization
    void Start()
    {
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
    }
    void OnGUI()
    {
        GUILayout.Label(" " + fps.ToString("f2"));
    }
    void Update()
    { // Update is called once per frame
        ++frames;
        float timeNow = Time.realtimeSinceStartup;
        if (timeNow > lastInterval + updateInterval)
        {
            fps = (float)(frames / (timeNow - lastInterval));
            frames = 0;
            lastInterval = timeNow;
        }
    }
}
