using AC;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start and Update contain no logic in this menu component.
/// </summary>
public class UiMenu : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
