/*
 * Counts down maxTimeSecs while turned on and shows the remaining fraction on a slider. When time
 * runs out, it hides the slider, runs the times-up action list and deactivates its own GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using AC;

public class TimerControlScript : MonoBehaviour {

	public Slider sliderComponent;
	public bool turnedOn;
	public float maxTimeSecs = 3;
	public ActionList timesUpActionList;

	private float timeElapsed;

	// Use this for initialization
	void Start ()
	{
		if (turnedOn)
		{
			sliderComponent.gameObject.SetActive(true);
			return;
		}
		sliderComponent.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (turnedOn)
		{
			timeElapsed += Time.deltaTime;
			if (timeElapsed <= maxTimeSecs)
			{
				// Inside this branch the modulo matters only when timeElapsed equals maxTimeSecs
				// exactly, and then it gives 1 instead of 0. For example, 0.75 s of 3 s gives
				// 0.75.
				sliderComponent.value = 1 - (timeElapsed % maxTimeSecs) / maxTimeSecs;
			}
			else
			{
				sliderComponent.GetComponent<CanvasGroup>().alpha = 0;
				// Wraps the action list in an AC run action created at runtime and runs it
				// directly.
				var actionRunActionList = ScriptableObject.CreateInstance<ActionRunActionList>();
				actionRunActionList.actionList = timesUpActionList;
				actionRunActionList.Run();
				gameObject.SetActive(false);
			}
		}
	}

	public void TurnOn()
	{
		sliderComponent.gameObject.SetActive(true);
		turnedOn = true;
	}

	public void TurnOff()
	{
		sliderComponent.gameObject.SetActive(false);
		turnedOn = false;
	}
}
