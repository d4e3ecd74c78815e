/*
 * Plays the failure clip and stops when AC's runtime inventory finds no matching recipe; otherwise
 * plays the success clip and asks AC's player menus to create the recipe.
 */
using AC;
using UnityEngine;

public class CraftingHelper : MonoBehaviour
{
	public AudioClip successClip;
	public AudioClip failedClip;
	
	private AudioSource audioSource;
	
	// Use this for initialization
	void Start ()
	{
		audioSource = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void CraftItem()
	{
		if (KickStarter.runtimeInventory.CalculateRecipe(false) == null)
		{
			audioSource.PlayOneShot(failedClip);
			return;
		}
		audioSource.PlayOneShot(successClip);
		AC.PlayerMenus.CreateRecipe();
	}
}
