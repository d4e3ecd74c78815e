using UnityEngine;
using AC;


//This controlls the HUD. 
public class GameManager : MonoBehaviour {


	public SceneMovementManager uiManager ; 


	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}


	/// <summary>
	/// Turning the HUD on or off does nothing while uiManager is unassigned.
	/// </summary>
	void TurnOnHud() { 
		if (uiManager != null) { 
			uiManager.TurnOn ();
		}

	}

	void TurnOffHud() { 
		if (uiManager != null) { 
			uiManager.TurnOff ();
		}
	}


}
