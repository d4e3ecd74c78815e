using UnityEngine;

public class VisibilityManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void FixedUpdate() { 
	}

	/// <summary>
	/// Deactivates the object this script sits on; ShowInventory can still be called while hidden.
	/// </summary>
	public void ShowInventory() { 
		this.gameObject.SetActive (true);
	}

	public void HideInventory() { 
		this.gameObject.SetActive (false);
	}



}
