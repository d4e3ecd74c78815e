using UnityEngine;
using UnityEngine.UI;

//Flickers a light 

public class FlickerLight : MonoBehaviour {


	public float maxFlickerWaitTime = 4.2f;

	// How long the light stays on for
	public float maxTimeBetweenFlicker = 4;

	private float timeSinceFlickerStartSecs = 0;
	/// <summary>
	/// Length of the first burst only.
	/// </summary>
	private float flickerWaitTime = 1.2f;
	private float timeSinceLightOnSecs = 0;



	Light mlight;

	// Use this for initialization
	void Start () {
		mlight = this.GetComponent<Light>();


	}



	// Update is called once per frame
	void Update () {



	}

	/// <summary>
	/// Flickers randomly for flickerWaitTime seconds, then holds the light on; after more than
	/// maxTimeBetweenFlicker seconds lit, a new burst of 1 to maxFlickerWaitTime seconds starts.
	/// </summary>
	void FixedUpdate() {
		float rand = Random.value;
		timeSinceFlickerStartSecs += Time.deltaTime;

		// if it's been too long since the light was off, we need to figure out a new wait time.
		if (timeSinceLightOnSecs > maxTimeBetweenFlicker) { 
			timeSinceFlickerStartSecs = 0;
			timeSinceLightOnSecs = 0;
			// A random range. Yeah, I probably should have added this method on the light..
			flickerWaitTime = Random.Range (1, maxFlickerWaitTime); 

		}

		// Flicker wait time hasn't been elapsed yet, keep flickering 
		if (timeSinceFlickerStartSecs < flickerWaitTime) { 
			// Each physics step lights it with about a 20% chance.
			if (rand > 0.8) { 
				mlight.enabled = true ;
			} else { 
				mlight.enabled = false ;						
			}
		} else if (mlight.enabled == false) { 
			// The flicker is done, keep the light lit .. but turn it on first if we turned it off
			mlight.enabled = true; 
		} else { 
			// Otherwise keep track of how long the light ahs been on
			timeSinceLightOnSecs += Time.deltaTime;
		}


	}
}
