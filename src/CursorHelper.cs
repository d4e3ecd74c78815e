/*
 * Moves a persistent cursor object to the world position of each new left-button press and plays
 * its touch animation once per press.
 */
using UnityEngine;

public class CursorHelper : MonoBehaviour {

	public string touchAnimationName;
	private bool mousePressed = false;
	private Animator cursorAnimator;
	
	// Use this for initialization
	void Start () {
		cursorAnimator = GetComponent<Animator>(); 
		DontDestroyOnLoad (this);
	}
	
	void Update () 
	{
		if (Input.GetMouseButton(0))
		{
			if (!mousePressed)
			{
				mousePressed = true;
				Vector3 mp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				// The two-argument Vector3 constructor sets z to zero and drops the depth from
				// ScreenToWorldPoint.
				transform.position = new Vector3(mp.x, mp.y);
				cursorAnimator.Play(touchAnimationName);
			}
			// Returning while the button is held keeps mousePressed true, so holding the button
			// does not replay the animation.
			return;
		}

		if (mousePressed)
		{
			mousePressed = false;
		}
	}
}
