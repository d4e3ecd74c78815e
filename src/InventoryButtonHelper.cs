/*
 * Flashes an inventory button. FlashButton plays a named animator state, and FixedUpdate plays
 * that state again whenever the animator has left it. Flashing stops only once the state has run
 * unbroken for flashTimeOut seconds. The flash methods are private, and nothing in this class
 * calls them.
 */
using UnityEngine;

public class InventoryButtonHelper : MonoBehaviour {

    const float flashTimeOut = 20.0f;

    private Animator thisAnimator;
    private bool isFlashing = false;
    private float timeSinceFlashStarted = 0;
    private string currentlyFlashingName;

    // Use this for initialization
    void Start ()
    {
        thisAnimator = GetComponent<Animator>(); 
    }
	
	void FixedUpdate () 
	{
		if (isFlashing)
	    {
	        // Inside FixedUpdate, Time.deltaTime returns the fixed timestep.
	        timeSinceFlashStarted += Time.deltaTime;
		    // Each replay restarts the timer, so the timeout counts only time spent continuously
		    // in the flashing state.
		    if (!thisAnimator.GetCurrentAnimatorStateInfo(0).IsName(currentlyFlashingName))
		    {
		        thisAnimator.Play(currentlyFlashingName);
		        timeSinceFlashStarted = 0;
		    }
	        else if (timeSinceFlashStarted > flashTimeOut)
	        {
	            StopFlashingButton();
	        }
	    }
	}

    void FlashButton(string stateName)
    {
        isFlashing = true;
        thisAnimator.SetBool("startFlashing", true);
        thisAnimator.Play(stateName);
        timeSinceFlashStarted = 0;
    }

    void FlashOpenerButton()
    {
        // No flash starts while the animator is in the On state.
        if (!thisAnimator.GetCurrentAnimatorStateInfo(0).IsName("On"))
        {
            currentlyFlashingName = "FlashInventoryOpenerButton";
            FlashButton(currentlyFlashingName);
        }
    }

    void FlashCraftingButton()
    {
        currentlyFlashingName = "FlashCraftingButton";
        FlashButton(currentlyFlashingName);
    }

    void StopFlashingButton()
    {
        isFlashing = false;
        thisAnimator.SetBool("startFlashing", false);
    }
}
