/*
 * Drives the scripts through Scene with Start, then frames of given deltaTime and touches, then a
 * trigger entry, and checks the axes, debug text, timer, mission end, saved stats and indicator
 * placement. xUnit builds a new instance, and so a new Scene, for each test and calls Dispose
 * after it to clear PlayerPrefs, free roam and both axis values.
 */
using System;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// The engine's state is static: each test puts back what it changed and a new Scene does not set.
public class MissionTests : IDisposable {
	/// <summary>
	/// The Scene constructor also points currentWP at this scene's waypoint, so that field needs no
	/// reset.
	/// </summary>
	Scene scene = new Scene ();

	public void Dispose () {
		PlayerPrefs.DeleteAll ();
		PlayerController.isFreeRoam = false;
		// The axes stay registered in the static table between tests, so only their values go back
		// to zero.
		CrossPlatformInputManager.VirtualAxisReference ("Horizontal").Update (0);
		CrossPlatformInputManager.VirtualAxisReference ("Vertical").Update (0);
	}

	static float Axis (string name) {
		return CrossPlatformInputManager.VirtualAxisReference (name).GetValue;
	}

	string TimeText () {
		return scene.ui.timeElapsedText.GetComponent<UnityEngine.UI.Text> ().text;
	}

	bool Applause () {
		return scene.canvas.GetComponent<AudioSource> ().isPlaying;
	}

	// The pad is 200 x 200 around (650, 150): a touch at (700, 125) aims at (0.5, -0.25).
	[Fact]
	public void TouchInsideThePadEasesTheAxesTowardItAndTheLinesFollow () {
		scene.ui.responseSpeed = 0.5f;
		scene.Start ();
		scene.Frame (0.25f, new Vector2 (700, 125));
		// At responseSpeed 0.5 with 0.25 s frames the values step by 0.125: Horizontal reaches
		// 0.375 of its 0.5 after three frames, while Vertical stops at -0.25 after two.
		Assert.Equal (0.125f, Axis ("Horizontal"));
		Assert.Equal (-0.125f, Axis ("Vertical"));
		scene.Frame (0.25f, new Vector2 (700, 125));
		scene.Frame (0.25f, new Vector2 (700, 125));
		Assert.Equal (0.375f, Axis ("Horizontal"));
		Assert.Equal (-0.25f, Axis ("Vertical"));
		Assert.Equal (700, scene.ui.horiline.position.x);
		Assert.Equal (125, scene.ui.vertline.position.y);
	}

	[Fact]
	public void ASecondControllerReusesTheRegisteredAxes () {
		scene.Start ();
		Scene second = new Scene ();
		second.Start ();
		second.Frame (0.25f, new Vector2 (700, 125));
		// The second Start must not register the axes again, as the stub throws on a duplicate
		// name; with responseSpeed left unset, one 0.25 s frame gives 0.25.
		Assert.Equal (0.25f, Axis ("Horizontal"));
	}

	[Fact]
	public void ATouchOutsideThePadKeepsTheAxesAndNoTouchSaysSo () {
		scene.Start ();
		scene.Frame (0.25f, new Vector2 (700, 125));
		// (100, 125) lies left of the pad's x span of 550 to 750 but inside its y span of 50 to
		// 250.
		scene.Frame (0.25f, new Vector2 (100, 125));
		Assert.EndsWith ("\nIN Y", scene.ui.debugText.text);
		Assert.Equal (0.25f, Axis ("Horizontal"));
		Assert.Equal (-0.25f, Axis ("Vertical"));
		scene.Frame (0.25f);
		Assert.Equal ("NO TOUCH", scene.ui.debugText.text);
	}

	[Fact]
	public void TheTimerCountsTheFrames () {
		scene.Start ();
		scene.Frame (0.25f);
		scene.Frame (0.5f);
		Assert.True (scene.ui.timeElapsedText.activeSelf);
		Assert.Equal ("Time elapsed: 0.75", TimeText ());
	}

	[Fact]
	public void FreeRoamHidesTheTimerAndTheTriggerEndsNothing () {
		PlayerController.isFreeRoam = true;
		scene.Start ();
		scene.Frame (1);
		scene.Enter ();
		Assert.False (scene.ui.timeElapsedText.activeSelf);
		Assert.False (Applause ());
		Assert.False (PrefsController.HasPrefs ());
	}

	[Fact]
	public void FinishingStopsTheTimerAndCelebrates () {
		scene.Start ();
		scene.Frame (1);
		scene.canvas.SendMessage ("FinishMission");
		scene.Frame (1);
		Assert.Equal ("Time elapsed: 1.00", TimeText ());
		Assert.Equal ("Time elapsed: 1.00", scene.ui.finalTimeElapsedText.text);
		Assert.True (Applause ());
		Assert.True (scene.canvas.GetComponent<Animator> ().GetBool ("missionDone"));
	}

	[Fact]
	public void ReachingTheWaypointSavesTheCountAndTheAverage () {
		scene.Start ();
		scene.Frame (2.5f);
		scene.Enter ();
		PrefsController.PlayerStat stat = PrefsController.LoadPlayerStat ();
		Assert.Equal (1, stat.missionCount);
		Assert.Equal (2.5f, stat.averageMissionTime);

		stat.missionCount = 2;
		stat.averageMissionTime = 10;
		PrefsController.SavePlayerStat (stat);
		scene = new Scene ();
		scene.Start ();
		// PlayerPrefs outlives the scene: with 2 missions averaging 10, a 16 s mission saves 3 and
		// (2 × 10 + 16) / 3 = 12.
		scene.Frame (16);
		scene.Enter ();
		stat = PrefsController.LoadPlayerStat ();
		Assert.Equal (3, stat.missionCount);
		Assert.Equal (12f, stat.averageMissionTime);
	}

	[Fact]
	public void ATriggerUnderAnotherWaypointEndsNothing () {
		// The trigger's parent stays the scene's waypoint, which is no longer currentWP.
		PlayerController.currentWP = new GameObject ("Other Waypoint");
		scene.Start ();
		scene.Enter ();
		Assert.False (Applause ());
		Assert.False (PrefsController.HasPrefs ());
	}

	// On screen; off the top, off to the left and behind to the right, it stays 10% inside the edges.
	[Theory]
	[InlineData (5, 5, 20, 529.9, 429.9, 0)]
	[InlineData (0, 100, 20, 400, 570, 0)]
	[InlineData (-100, 0, 20, 40, 300, 90)]
	[InlineData (5, 0, -20, 760, 300, -90)]
	public void TheIndicatorPointsAtTheWaypoint (float x, float y, float z, double screenX, double screenY, float angle) {
		// The stub camera at the origin, with f = 1 / tan 30° ≈ 1.732 and aspect 4/3, maps (5, 5,
		// 20) to x = (1 + 5 × 1.732 / 1.333 / 20) × 400 ≈ 529.9 and y = (1 + 5 × 1.732 / 20) × 300
		// ≈ 429.9; the off-screen rows sit 40 px in from a side or 30 px from the top.
		scene.waypoint.transform.position = new Vector3 (x, y, z);
		scene.Start ();
		scene.Frame (0.25f);
		Assert.Equal (screenX, scene.indicator.transform.position.x, 0.1);
		Assert.Equal (screenY, scene.indicator.transform.position.y, 0.1);
		Assert.Equal (angle, scene.indicator.transform.rotation.eulerAngles.z, 0.001);
		Assert.Equal (255, scene.image.color.a);
	}

	[Fact]
	public void NoCurrentWaypointHidesTheIndicator () {
		PlayerController.currentWP = null;
		scene.Start ();
		scene.Frame (0.25f);
		Assert.Equal (0, scene.image.color.a);
	}
}
