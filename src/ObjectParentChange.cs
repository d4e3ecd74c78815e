using UnityEngine;

public class ObjectParentChange : MonoBehaviour {

	public GameObject oldObject;
	public GameObject newObject;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// Switches an object to another by making it and placing it in the old objects place
	public void SwitchObjectEvent() { 
		// Takes the old object's x and y but keeps newObject's own z.
		newObject.transform.position = new Vector3 (oldObject.transform.position.x, oldObject.transform.position.y, newObject.transform.position.z);
		newObject.transform.rotation = oldObject.transform.rotation;
		// newObject is not activated here; it must already be active to show.
		oldObject.SetActive (false);
	}
}
