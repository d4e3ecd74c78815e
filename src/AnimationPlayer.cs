/*
 * Pulses an Animator bool: TriggerAnimation sets it true, and Update sets it false again after a
 * short delay.
 */
using UnityEngine;

public class AnimationPlayer : MonoBehaviour {

	public Animator animator;
	public string triggerName;

	bool animationTriggered = false;
	double timeSinceLastTrigger = 0;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (animationTriggered) {
			timeSinceLastTrigger += Time.deltaTime;
			// Clears the bool only once accumulated frame time exceeds 0.1 seconds; calling
			// TriggerAnimation again meanwhile restarts the count from zero.
			if (timeSinceLastTrigger > 0.1) {
				animator.SetBool (triggerName, false);
				animationTriggered = false;
			}
		}
	}

	public void TriggerAnimation() { 
		animationTriggered = true;
		timeSinceLastTrigger = 0;
		animator.SetBool (triggerName, true);
	}
}
