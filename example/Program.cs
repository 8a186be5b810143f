/*
 * Runs one scene by hand and prints what the scripts computed: touches on the pad and the timer,
 * the indicator for three waypoint positions, then a mission finished in this scene and another in
 * a fresh one. PlayerPrefs is static, so the second save builds on the first.
 */
using System;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

// Does the engine's part and prints what the scripts computed.
Scene scene = new Scene ();
scene.Start ();

// The pad spans 550 to 750 by 50 to 250, so (700, 200) aims at (0.5, 0.5) and (100, 100) misses
// it.
Touches ("Touch inside the pad", new Vector2 (700, 200));
Touches ("Touch outside the pad", new Vector2 (100, 100));
Touches ("No touch");
Console.WriteLine ("Timer: " + scene.ui.timeElapsedText.GetComponent<UnityEngine.UI.Text> ().text);

Indicator ("Waypoint on screen", new Vector3 (5, 5, 20));
Indicator ("Waypoint off to the left", new Vector3 (-100, 0, 20));
Indicator ("Waypoint behind, to the right", new Vector3 (5, 0, -20));

// The timer also holds the six earlier 0.25 s frames, so this mission takes 5.5 s; the next takes
// 8, leaving 2 missions averaging 6.75.
Finish (4);
scene = new Scene ();
scene.Start ();
Finish (8);

void Touches (string title, params Vector2[] touches) {
	scene.Frame (0.25f, touches);
	Console.WriteLine (title + ": Horizontal " + CrossPlatformInputManager.VirtualAxisReference ("Horizontal").GetValue +
		", Vertical " + CrossPlatformInputManager.VirtualAxisReference ("Vertical").GetValue);
	Console.WriteLine ("  debug text: " + scene.ui.debugText.text.Replace ("\n", " | "));
}

void Indicator (string title, Vector3 position) {
	scene.waypoint.transform.position = position;
	scene.Frame (0.25f);
	Console.WriteLine (title + ": indicator at " + scene.indicator.transform.position + ", rotation " +
		scene.indicator.transform.rotation.eulerAngles.z + ", alpha " + scene.image.color.a);
}

// A mission that takes the given seconds more, then reaches the waypoint.
void Finish (float seconds) {
	scene.Frame (seconds);
	scene.Enter ();
	Console.WriteLine ("Final: " + scene.ui.finalTimeElapsedText.text);
	Console.WriteLine ("Applause playing: " + scene.canvas.GetComponent<AudioSource> ().isPlaying);
	Console.WriteLine ("Animator missionDone: " + scene.canvas.GetComponent<Animator> ().GetBool ("missionDone"));
	PrefsController.PlayerStat stat = PrefsController.LoadPlayerStat ();
	Console.WriteLine ("Saved: missions " + stat.missionCount + ", average " + stat.averageMissionTime + " s\n");
}
