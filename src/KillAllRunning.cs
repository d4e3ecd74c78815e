using UnityEngine;
using System.Collections;
using AC;

//Used by ActionLists to kill lists on a delay.

public class KillAllRunning : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void KillAllBlocking(int delay) { 
		// Zero kills blocking lists at once in this call; any other value waits that many seconds.
		if (delay == 0) { 
			AC.KickStarter.actionListManager.KillBlockingActionLists ();
		} else { 
			StartCoroutine (KillRoutine (delay));
		}
	}

	IEnumerator KillRoutine(float waitTime) { 
		yield return new WaitForSeconds(waitTime);
		AC.KickStarter.actionListManager.KillBlockingActionLists ();
	}

}
