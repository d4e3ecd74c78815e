/*
 * Opens configurable web addresses through Application.OpenURL, with one public method per
 * address, and keeps its object alive across scene loads. TurnOff and TurnOn hide or show
 * mainPanel.
 */
using UnityEngine;

public class OutgoingLinksManager : MonoBehaviour
{
	public GameObject mainPanel;
	
	public string twitterLink = "https://twitter.com/examplestudio";
	public string snapChatLink = "https://twitter.com/examplestudio";
	public string facebookLink = "https://www.facebook.com/pages/Example-Studio/0000000000000000?sk=timeline";
	public string walkThroughLink = "https://youtu.be/exampleWalkthrough";
	public string alternateEndingLink = "https://youtu.be/exampleEnding";
	public string moreGamesLinkWeb = "http://www.studio.example/?page_id=22";
	public string moreGamesLinkGooglePlay = "https://play.google.com/store/apps/developer?id=Example+Studio";
	public string moreGamesLinkIos = "http://www.newgrounds.com/portal/view/000000";

	void Start ()
	{
		
		// Marks the whole object persistent, so this manager and its children stay when a new
		// scene loads.
		DontDestroyOnLoad (gameObject);

	}

	void TurnOff ()
	{
		mainPanel.SetActive (false);
	}

	void TurnOn ()
	{
		mainPanel.SetActive (true);
	}



	public void WatchSaladFingersSeries ()
	{
		// Unlike the other methods, this address is written here rather than held in an inspector
		// field.
		Application.OpenURL ("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
	}

	public void OpenTwitterLink ()
	{
		Application.OpenURL (twitterLink);
	}

	public void OpenSnapChatLink ()
	{
		Application.OpenURL (snapChatLink);
	}

	public void OpenFacebookLink ()
	{
		Application.OpenURL (facebookLink);
	}

	public void ShowWalkThrough ()
	{
		Application.OpenURL (walkThroughLink);
	}

	public void ShowAlternateEnding ()
	{
		Application.OpenURL (alternateEndingLink);
	}

	public void ShowMoreGames ()
	{		
		Application.OpenURL (moreGamesLinkGooglePlay);
	}
}
