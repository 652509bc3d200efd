/*
 * Each frame it rewrites FpsText with ContinuePoint, GameSpeed and Combo, and recomputes frameRate
 * every half second.
 */
using UnityEngine;
using UnityEngine.UI;

public class getfps : MonoBehaviour {
    private const float INTERVAL = 0.5f; // fps算出の間隔[秒]
    public Text FpsText;
    float oldTime;
    int frame;
    float frameRate;
	// Use this for initialization
	void Start () {
        oldTime = Time.realtimeSinceStartup;
    }
	
	// Update is called once per frame
	void Update () {
        frame++;
        float diff = Time.realtimeSinceStartup - oldTime;
        if (diff >= INTERVAL)
        {
            // Frames counted divided by elapsed real time: for example, 30 frames in 0.5 s gives
            // 60.
            frameRate = frame / diff;
            oldTime = Time.realtimeSinceStartup;
            frame = 0;
        }
        FpsText.text = "CPoint: " + StaticValue.ContinuePoint + "\nSpeed: " + StaticValue.GameSpeed + "\nCombo: " + StaticValue.Combo;
    }

}
