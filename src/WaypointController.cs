/*
 * When something enters this trigger during a mission and the trigger's parent is the current
 * waypoint, finishes the mission and folds its time into the saved stats.
 */
using UnityEngine;

public class WaypointController : MonoBehaviour {

	public UIController uiCon;

	void OnTriggerEnter(Collider other){
		GameObject parentObj = gameObject.transform.parent.gameObject;
		Debug.Log ("parent gameobject:"  + parentObj.name);
		Debug.Log ("OnTriggerEnter Trigger");
		if (!PlayerController.isFreeRoam && parentObj == PlayerController.currentWP) {
			Debug.Log ("Finish mission");
			uiCon.FinishMission ();

			PrefsController.PlayerStat pStat;
			if (PrefsController.HasPrefs ()) {
				//原本就有資料，繼續遊玩
				pStat = PrefsController.LoadPlayerStat ();
				//更新data
				pStat.missionCount += 1;
				// Running mean: 2 missions averaging 10 s plus 16 s gives (10×2+16)/3 = 12.
				pStat.averageMissionTime = (pStat.averageMissionTime * (pStat.missionCount - 1) + uiCon.GetTimeElapsed()) / pStat.missionCount;
			} else {
				//沒有資料，初始化
				pStat.missionCount = 1;
				pStat.averageMissionTime = uiCon.GetTimeElapsed();
			}
			PrefsController.SavePlayerStat (pStat);
		}
	}

}
