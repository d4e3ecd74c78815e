using UnityEngine;

//This script blinks an animation on a regular interval for the character and CG pause menu. It also does the same for a head movement
public class RandomMovements : MonoBehaviour {



	//How often movements take place
	public float blinkWaitIntervalSecs = 3;
	public float headMoveWaitIntervalSecs = 15;
	public float minTimeToLeaveHeadTurned =1;

	//Sprite animations
	public GameObject head;
	public GameObject eyeLids;

	Animator headAnim;
	Animator eyelidsAnim;
	float timeSinceLastHeadMove;
	float timeSinceLastBlink;

	bool firstTime = true;
	bool lastMoveLeft = false;
	// Use this for initialization
	void Start () {
		headAnim = head.GetComponent<Animator> ();
			
		// Starting past the interval makes the head check fire on the first physics step.
		timeSinceLastHeadMove = headMoveWaitIntervalSecs + 1;

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void FixedUpdate() { 
		
		float timeSinceLastFramSecs = Time.deltaTime;

		timeSinceLastHeadMove += timeSinceLastFramSecs;
		timeSinceLastBlink += timeSinceLastFramSecs;

		//How long to leave the head unchanged
		if ((headMoveWaitIntervalSecs - timeSinceLastHeadMove) < 0 || timeSinceLastHeadMove > minTimeToLeaveHeadTurned) { 
			headAnim.SetBool("headturnright", false);
			headAnim.SetBool("headturnleft", false);

		} 

		//Reached the wait time for headmovement , decide which way to go and sent the animator state. 
		if (timeSinceLastHeadMove > headMoveWaitIntervalSecs ) { 
			System.Random rnd = new System.Random();
			int moveToInverse = rnd.Next(1, 3);

			// Turning the head the same was as last time : turn it the other way right away
			if (firstTime || moveToInverse == 1) { 
				if (lastMoveLeft == false) { 

					headAnim.SetBool("headturnleft", true);
					headAnim.SetBool("headturnright", false);

					lastMoveLeft = true;
				} else {
					headAnim.SetBool("headturnright", true);
					headAnim.SetBool("headturnleft", false);

					lastMoveLeft = false;
				}

				timeSinceLastHeadMove = 0;				
				firstTime = false;
			}
		} 

		if (timeSinceLastBlink > blinkWaitIntervalSecs) { 
			timeSinceLastBlink = 0;
		}
	}
}
