using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scene as the editor would, on an 800 x 600 screen, wires the public fields as the
/// inspector does and sends the engine's messages. The tests build theirs with it too.
/// </summary>
public class Scene {
	public GameObject canvas = new GameObject ("Canvas");
	public GameObject waypoint = new GameObject ("Waypoint");
	public GameObject trigger = new GameObject ("Trigger");
	public GameObject indicator = new GameObject ("Indicator");
	public UIController ui;
	public Image image;

	public Scene () {
		Screen.width = 800;
		Screen.height = 600;
		new GameObject ("Main Camera").AddComponent<Camera> ();

		ui = canvas.AddComponent<UIController> ();
		canvas.AddComponent<AudioSource> ();
		canvas.AddComponent<Animator> ();
		ui.debugText = new GameObject ("Debug Text").AddComponent<Text> ();
		ui.timeElapsedText = new GameObject ("Time Elapsed Text");
		ui.timeElapsedText.AddComponent<Text> ();
		ui.finalTimeElapsedText = new GameObject ("Final Time Text").AddComponent<Text> ();
		ui.touchPad = new GameObject ("Touch Pad").AddComponent<RectTransform> ();
		ui.touchPad.position = new Vector3 (650, 150, 0);
		ui.touchPad.rect.size = new Vector2 (200, 200);
		ui.horiline = new GameObject ("Hori Line").AddComponent<RectTransform> ();
		ui.vertline = new GameObject ("Vert Line").AddComponent<RectTransform> ();

		waypoint.transform.position = new Vector3 (0, 0, 20);
		trigger.transform.parent = waypoint.transform;
		trigger.AddComponent<WaypointController> ().uiCon = ui;
		PlayerController.currentWP = waypoint;

		indicator.AddComponent<WaypointUIContorller> ().waypointImg = indicator;
		image = indicator.AddComponent<Image> ();
	}

	public void Start () {
		canvas.SendMessage ("Start");
		indicator.SendMessage ("Start");
	}

	// One frame of deltaTime seconds with a touch at each given position.
	public void Frame (float deltaTime, params Vector2[] touches) {
		Time.deltaTime = deltaTime;
		Input.touches = Array.ConvertAll (touches, p => new Touch { position = p, phase = TouchPhase.Moved });
		canvas.SendMessage ("Update");
		indicator.SendMessage ("Update");
	}

	// The player's collider enters the waypoint's trigger.
	public void Enter () {
		trigger.SendMessage ("OnTriggerEnter", new GameObject ("Player").AddComponent<Collider> ());
	}
}
