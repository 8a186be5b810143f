/*
 * Turns the first touch into two virtual input axes and times the current mission. Start finds the
 * axes named by xAxisName and yAxisName in CrossPlatformInputManager, or registers them, so any
 * reader of those names sees the values set here. Update adds frame time until FinishMission sets
 * isFinishMission, moves the crosshair lines to the touch, and eases both axes toward the touch's
 * offset from the pad centre while the touch is inside touchPad. FinishMission freezes the timer,
 * shows the final time, plays applause and fires the Animator trigger.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class UIController : MonoBehaviour
{
	public string xAxisName = "Horizontal";
	public string yAxisName = "Vertical";
	public float responseSpeed = 1f;
	public bool isDebug;

	public Text debugText;
	public Slider debugSlider;
	public GameObject timeElapsedText;
	public Text finalTimeElapsedText;
	public RectTransform touchPad;
	public RectTransform horiline;
	public RectTransform vertline;

	CrossPlatformInputManager.VirtualAxis m_xAxis;
	CrossPlatformInputManager.VirtualAxis m_yAxis;
	private float timeElapsed;
	private bool isFinishMission;

	private AudioSource applauseSource;

	// Use this for initialization
	void Start () {

		applauseSource = GetComponent<AudioSource> ();

		timeElapsed = 0;
		isFinishMission = false;

		// Reusing an existing axis avoids registering the same name twice.
		if (!CrossPlatformInputManager.AxisExists (xAxisName)) {
			//做一個空的axis
			m_xAxis = new CrossPlatformInputManager.VirtualAxis (xAxisName);
			CrossPlatformInputManager.RegisterVirtualAxis (m_xAxis);
		} else {
			m_xAxis = CrossPlatformInputManager.VirtualAxisReference (xAxisName);
		}

		if (!CrossPlatformInputManager.AxisExists (yAxisName)) {
			//做一個空的axis
			m_yAxis = new CrossPlatformInputManager.VirtualAxis (yAxisName);
			CrossPlatformInputManager.RegisterVirtualAxis (m_yAxis);
		} else {
			m_yAxis = CrossPlatformInputManager.VirtualAxisReference (yAxisName);
		}

		// The running timer is shown only outside free roam; Update also skips refreshing it
		// there.
		if (timeElapsedText) {
			if (PlayerController.isFreeRoam) {
				timeElapsedText.SetActive (false);
			} else {
				timeElapsedText.SetActive (true);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (!isFinishMission) {
			timeElapsed += Time.deltaTime;
		}

		Touch[] touches = Input.touches;

		bool inX = false;
		bool inY = false;

		if (touches.Length > 0) {
			horiline.position = touches [0].position;
			vertline.position = touches [0].position;

			debugText.text = "touches: " + touches.Length + " : ";
			debugText.text += touchPad.position.x + "," + (touchPad.rect.size.x * touchPad.lossyScale) + "," +
				touchPad.position.y + "," + (touchPad.rect.size.y * touchPad.lossyScale) + " scale:" + touchPad.lossyScale;
			debugText.text += " touch:" + touches [0].position.x + "," + touches [0].position.y + "," + touches [0].phase;
			// Pad edges in screen pixels are the centre plus or minus half the rect size times
			// world scale; the tests below are strict, so a touch exactly on an edge counts as
			// outside.
			float minPadX = touchPad.position.x - touchPad.rect.size.x * touchPad.lossyScale.x / 2;
			float maxPadX = touchPad.position.x + touchPad.rect.size.x * touchPad.lossyScale.x / 2;
			float minPadY = touchPad.position.y - touchPad.rect.size.y * touchPad.lossyScale.y / 2;
			float maxPadY = touchPad.position.y + touchPad.rect.size.y * touchPad.lossyScale.y / 2;

			if (touches [0].position.x > minPadX) {
				if (touches [0].position.x < maxPadX) {
					debugText.text += "\nIN X";
					inX = true;
				}
			}
			if (touches [0].position.y > minPadY) {
				if (touches [0].position.y < maxPadY) {
					debugText.text += "\nIN Y";
					inY = true;
				}
			}
			// Example: a pad centred at x=500, width 200, scale 1 has half-width 100, so a touch
			// at x=550 gives xValue 0.5 and slider value 0.75; values inside the pad range from -1
			// to 1.
			if (inX && inY) {
				//因為一個UI element都為1，所以X,矩形需要都除2,再乘上scale得到真正大小
				float xValue = (touches [0].position.x - touchPad.position.x)
				               / (touchPad.rect.size.x * touchPad.lossyScale.x / 2);
				float yValue = (touches [0].position.y - touchPad.position.y)
				               / (touchPad.rect.size.y * touchPad.lossyScale.y / 2);

				if (debugSlider) {	
					debugSlider.value = (xValue + 1) / 2;
				}

				// MoveTowards limits each frame's change to responseSpeed times deltaTime, e.g. 1
				// × 0.02 = 0.02; once the touch leaves the pad or lifts, the axes keep their last
				// values.
				m_xAxis.Update (Mathf.MoveTowards (m_xAxis.GetValue, xValue,
					responseSpeed * Time.deltaTime));
				m_yAxis.Update (Mathf.MoveTowards (m_yAxis.GetValue, yValue,
					responseSpeed * Time.deltaTime));
			}	
		} else {
			debugText.text = "NO TOUCH";
		}

		if(!PlayerController.isFreeRoam){
			UpdateTimeElapsedText ();
		}
	}

	private void UpdateTimeElapsedText(){
		if (timeElapsedText) {
			Text text = timeElapsedText.GetComponent<Text> ();
			text.text = string.Format ("Time elapsed: {0:F2}", timeElapsed);	
		}
	}

	public void FinishMission(){
		isFinishMission = true;

		if (finalTimeElapsedText) {
			finalTimeElapsedText.text = string.Format ("Time elapsed: {0:F2}", timeElapsed);

		}

		applauseSource.Play();

		Animator ani = GetComponent<Animator> ();
		ani.SetTrigger ("missionDone");
	}

	public float GetTimeElapsed(){
		return timeElapsed;
	}
}
