using UnityEngine;

public class SpriteChange : MonoBehaviour {

	SpriteRenderer spriteRenderer;

	// Use this for initialization
	void Start () {
		spriteRenderer = GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ChangeColor(int color) { 
		
		// Only 1 gives white; every other value, including 0 or negatives, gives green.
		if (color == 1) {
			spriteRenderer.color = Color.white;
		} else {
			spriteRenderer.color = Color.green;
		}
	}
}
