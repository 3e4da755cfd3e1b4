/*
 * Counts frames and, about once per second of real time, writes the average frame time and frame
 * rate into a hidden GUIText object, creating that object first if it does not exist.
 */
using UnityEngine;

/* This script shows the FPS on screen. */

[ExecuteInEditMode]
[System.Serializable]
public class ShowFps : MonoBehaviour
{
    GUIText gui;
    
    private float updateInterval = 1.0F;
    
    double lastInterval;
    int frames = 0;

    public void Start ()
    {
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
    }
    
    public void OnDisable ()
    {
        // Destroys the hidden display object so it is not left behind; Update creates it again
        // when the next interval ends.
        if (gui)
            DestroyImmediate (gui.gameObject);
    }
    
    public void Update ()
    {
        ++frames;
        
        float timeNow = Time.realtimeSinceStartup;

        if (timeNow > lastInterval + updateInterval)
        {
            if (!gui)
            {
                GameObject go = new GameObject("FPS Display", typeof(GUIText));
                go.hideFlags = HideFlags.HideAndDontSave;
                go.transform.position = new Vector3(0, 0, 0);
                gui = go.guiText;
                gui.pixelOffset = new Vector2(5, 55);
            }
            
            // Averages over the elapsed interval, so 60 frames in 1.2 seconds gives 50 FPS and
            // 20.0 ms; the Max guard keeps the division from using zero.
            float fps = (float)(frames/(timeNow - lastInterval));
            float ms = 1000.0f/Mathf.Max(fps, 0.00001F);
            gui.text = ms.ToString("f1") + "ms " + fps.ToString("f2") + "FPS";
            frames = 0;
            lastInterval = timeNow;
        }
    }
}
