using UnityEngine;

public class AnimationSound : MonoBehaviour {

	public AudioSource source;
	public AudioClip[] audioClips;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlayClip(int clipIndex) { 
		// Out-of-range indexes play nothing; PlayOneShot lets clips overlap.
		if (clipIndex >= 0 && clipIndex < audioClips.Length) {
			source.PlayOneShot (audioClips [clipIndex]);
		}
	}

}
