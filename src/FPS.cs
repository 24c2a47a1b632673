/*
 * Counts the frames Update sees in each one-second window and draws the last finished count in the
 * top-left corner of the screen.
 */
using UnityEngine;

public class FPS : MonoBehaviour {

    private float timeleft;

    private float fps;

    private int frames;

    private readonly GUIStyle guiStyleHeader = new GUIStyle();

    private void Awake() {
        guiStyleHeader.fontSize = 25;
        guiStyleHeader.normal.textColor = Color.white;
    }

    void OnGUI() {
        GUI.Label(new Rect(0, 0, 80, 80), "FPS: " + (int) fps, guiStyleHeader);
    }

    void Update() {
        timeleft -= Time.deltaTime;
        ++frames;

        // timeleft starts at zero, so the first frame reports 1 until the first full second has
        // passed.
        if (timeleft <= 0.0) {
            fps = frames;
            timeleft = 1;
            frames = 0;
        }
    }
}
