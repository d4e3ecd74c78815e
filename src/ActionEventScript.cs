using UnityEngine;
using System.Collections;
using AC;

public class ActionEventScript : MonoBehaviour {

	public ActionList actionList; 


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Waits in scaled time, so a zero time scale holds it back, then runs actionList through a
	/// fresh ActionRunActionList.
	/// </summary>
	public IEnumerator ScheduleEvent( int delaySecs) { 


		// wait the prescribed time 
		yield return new WaitForSeconds(delaySecs);

		// Then execute the event
		ActionRunActionList runList = ScriptableObject.CreateInstance<ActionRunActionList>();

		runList.actionList = this.actionList;		
		runList.Run() ;

		Debug.Log ("Timer Elapsed Called");
			
	}

	/// <summary>
	/// Each call starts its own coroutine, so several can be pending.
	/// </summary>
	public void ScheduleEventCoroutine(int delaySecs ) { 

		StartCoroutine(ScheduleEvent( delaySecs ));
	}
}
