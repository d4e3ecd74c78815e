using UnityEngine;

public class SfPickNettle : MonoBehaviour {

	//Switches to picked stinging plant
	public GameObject nettleHolding;
	//The orginal plant
	public GameObject nettleToPick;

	// Use this for initialization
	void Start () {
		nettleHolding.SetActive (false);
	}

	/// <summary>
	/// Awake hides the held plant before any Start runs; Start hides it again.
	/// </summary>
	void Awake() {
		nettleHolding.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PickNettle() { 
		nettleHolding.SetActive (true);
		nettleToPick.SetActive (false);
	}
}
