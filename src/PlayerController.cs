using UnityEngine;

public class PlayerController : MonoBehaviour {

	// Read by the UI and waypoint scripts: free roam has no mission, and currentWP is the
	// waypoint the mission ends at.
	public static bool isFreeRoam;
	public static GameObject currentWP;
}
