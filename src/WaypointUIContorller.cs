/*
 * In mission mode, puts an indicator on the current waypoint's screen position, or pins it near
 * the edge pointing toward it; otherwise hides it by zeroing alpha.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaypointUIContorller : MonoBehaviour {

	public GameObject waypointImg;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (!PlayerController.isFreeRoam && PlayerController.currentWP != null) {
			Transform target = PlayerController.currentWP.transform;
			Vector3 screenPos = Camera.main.WorldToScreenPoint (target.position);

			ShowIndicator (waypointImg.GetComponent<Image> ());

			//呼叫WorldToScreenPoint後
			//Z座標會代表物體離相機的距離
			//和緣點在螢幕左下角和x、y的範圍在0到size間有關係
			if (screenPos.x >= 0 && screenPos.x < Screen.width && 
				screenPos.y >= 0 && screenPos.y < Screen.height && screenPos.z > 0) {
				//在畫面內
				screenPos.z = 0;
				waypointImg.transform.position = screenPos;
				waypointImg.transform.rotation = Quaternion.identity;

			} else {
				Vector3 screenCenter = new Vector3 (Screen.width, Screen.height, 0) / 2;
				screenPos -= screenCenter;
				//反向
				if (screenPos.z < 0) {
					// Behind the camera the projection is mirrored, so flipping restores the
					// target's side.
					screenPos *= -1;
				}

				//轉成radios
				float angle = Mathf.Atan2 (screenPos.y, screenPos.x); //在y軸上為90度
				// Angle 0 now points up, so cos > 0 means the target is above centre.
				angle -= Mathf.PI / 2; //重新定位在下面為90度
				float cos = Mathf.Cos (angle);
				float sin = -Mathf.Sin (angle);

				//投影到畫面邊緣
				float m = cos / sin; //斜率算法 m=y/x ==> y=m * x

				// Example, 1920×1080: bound (864,486); a target at 45° up-right gives m = 1 and
				// (486,486), placing the image at (1446,1026) rotated -45°.
				Vector3 screenBound = screenCenter * 0.9f; //創造一個離畫面最大距離的物件

				if (cos > 0) { //表示在y軸在正方向
					screenPos = new Vector3 (screenBound.y / m, screenBound.y, 0);
				} else {
					screenPos = new Vector3 (-screenBound.y / m, -screenBound.y, 0);
				}

				// Hits past a side bound move onto that edge along the same line.
				if (screenPos.x > screenBound.x) { //重設在畫面最右邊
					screenPos = new Vector3 (screenBound.x, screenBound.x * m, 0);
				} else if (screenPos.x < -screenBound.x) {
					screenPos = new Vector3 (-screenBound.x, -screenBound.x * m, 0);
				}

				screenPos += screenCenter;

				waypointImg.transform.position = screenPos;
				waypointImg.transform.rotation = Quaternion.Euler
				(new Vector3 (0, 0, (angle * Mathf.Rad2Deg)));
			}

		} else {
			HideIndicator(waypointImg.GetComponent<Image> ());
		}
	}

	private void ShowIndicator(Image indicator){
		Color imgColor = indicator.color;
		imgColor.a = 255;
		indicator.color = imgColor;	
	}

	private void HideIndicator(Image indicator){
		Color imgColor = indicator.color;
		imgColor.a = 0;
		indicator.color = imgColor;
	}
}
