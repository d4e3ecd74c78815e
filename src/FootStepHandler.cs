using UnityEngine;

public class FootStepHandler : MonoBehaviour {

	public AudioClip footStepClip; 
	AudioSource source;


	// Use this for initialization
	void Start () {
		source = GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Needs an AudioSource on this object; overlapping calls layer via PlayOneShot.
	/// </summary>
	public void PlayFootstep() {
		source.PlayOneShot (footStepClip);
	}


}
