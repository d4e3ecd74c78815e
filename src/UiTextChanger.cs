using UnityEngine;
using UnityEngine.UI;

public class UiTextChanger : MonoBehaviour {

	Text text; 
	// Use this for initialization
	void Start () {
		text = GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Start must have run first, since text is only fetched there.
	/// </summary>
	public void ChangeText(string newText) { 
		text.text = newText;
	}

}
