using UnityEngine;
using System;

/// <summary>
/// Drives idle head turns and blinks through Animator bools; head and eyeLids each need an Animator
/// before Start runs.
/// </summary>
public class RandomMovementsManagerv2 : MonoBehaviour {

	// head stuff
    public GameObject head;
	private float timeSinceLastHeadMove;
    private Animator headAnim; 
    public bool moveHead = true;
    public float headMoveWaitIntervalSecs = 15;
	public float minTimeToLeaveHeadTurned = 1;
	private bool firstTime = true;

	// eyelids stuff
	public GameObject eyeLids;
    public float blinkWaitIntervalSecs = 3;
	private float timeSinceLastBlink;
    private Animator eyelidsAnim;

	// Use this for initialization
	void Start () 
	{
		headAnim = head.GetComponent<Animator>();
		eyelidsAnim = eyeLids.GetComponent<Animator>();
	}

    // Update is called once per frame
    void Update()
    {
        timeSinceLastBlink += Time.deltaTime;
        // The blink flag is cleared here about 0.05 s after FixedUpdate sets it, so the Animator
        // sees one short pulse.
        if (timeSinceLastBlink > 0.05 && eyelidsAnim.GetBool("blink"))
        {
            eyelidsAnim.SetBool("blink", false);
        }
    }

	void FixedUpdate () 
	{
		System.Random rnd = new System.Random();

        // head module
        if (moveHead)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed timestep.
            timeSinceLastHeadMove += Time.deltaTime;

            // this turns the head back to default, after N secs (./minTimeToLeaveHeadTurned), 1/4 chances
            if (((headMoveWaitIntervalSecs - timeSinceLastHeadMove < 0) || timeSinceLastHeadMove > minTimeToLeaveHeadTurned))
            {
                int num = rnd.Next(1, 5); // Generates a random number between 1 and 4
                if (num == 1)
                {
                    headAnim.SetBool("headidle", true);
                    headAnim.SetBool("headturnright", false);
                    headAnim.SetBool("headturnleft", false);
                }
            }

            // turn head to a random position, after N secs (./headMoveWaitIntervalSecs), 1/2 chances
            if (timeSinceLastHeadMove > headMoveWaitIntervalSecs)
            {
                int num = rnd.Next(1, 3); // Generates a random number between 1 and 2
                // firstTime forces the first turn as soon as the interval has passed, skipping the
                // 1-in-2 roll.
                if (num == 1 || firstTime)
                {
                    num = rnd.Next(1, 3); // Generates a random number between 1 and 2
                    if (num == 1)
                    {
                        headAnim.SetBool("headturnright", true);
                        headAnim.SetBool("headturnleft", false);
                    }
                    else
                    {
                        headAnim.SetBool("headturnleft", true);
                        headAnim.SetBool("headturnright", false);
                    }
                    // The timer resets only when a turn happens, so a failed roll is retried on
                    // the next fixed step.
                    timeSinceLastHeadMove = 0;
					firstTime = false;
                }
            }
        }
		
        // blinking module, 1/3 chance of closing eyelids, every N sec (open eyelids is animation-unique)
		if (timeSinceLastBlink > blinkWaitIntervalSecs)
		{
            // Once the wait has passed, this roll repeats every fixed step, so a blink comes after
            // the wait plus a random delay.
            int num = rnd.Next(1, 4); // Generates a random number between 1 and 3
            if (num == 1)
            {
                eyelidsAnim.SetBool("blink", true);
                timeSinceLastBlink = 0;
            }
        }
	}
}
