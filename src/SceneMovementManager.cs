/*
 * Walks an NPC along an ordered list of markers, one marker per step, by filling in AC action list
 * assets loaded from Resources. The current marker index is stored in an AC global integer
 * variable. The left and right arrows are shown or hidden depending on whether a neighbouring
 * marker, or an entry or exit scene, exists. MoveLeft and MoveRight are throttled by the moving
 * flag, which FixedUpdate clears; RunLeft and RunRight are not throttled. Start must load the
 * assets before any movement happens.
 */
using AC;
using UnityEngine;
using UnityEngine.UI;

public class SceneMovementManager : MonoBehaviour, UiManager
{
    /// <summary>
    /// A fixed delay in seconds before the next walk step is allowed; it does not wait for the walk
    /// to finish.
    /// </summary>
    private const float maxTimeToWaitForNextMove = 1f;
    /// <summary>
    /// The position in this array is the scene index saved in the global variable.
    /// </summary>
    public Marker[] points;
    public NPC trackableObject;

    public int sceneIndexGlobalVariableId;
    public string entrySceneName;
    public string exitSceneName;

    public Button leftArrow;
    public Button rightArrow;

    private int currentSceneIndex;

    /// <summary>
    /// These are instantiated copies, so parameters set here change the copies and not the loaded
    /// assets.
    /// </summary>
    private ActionListAsset teleportAsset;
    private ActionListAsset moveToPointAsset;
    private ActionListAsset runToPointAsset;
    
    private object syncLock = new object();
    private bool moving;
    private float timeSinceLastMove;
    
    private bool arrowsEnabled = true;

    // Use this for initialization
    void Start()
    {
        teleportAsset = (ActionListAsset) Instantiate(Resources.Load("ActionLists/ObjectMovement/TeleportActionList"));
        moveToPointAsset = (ActionListAsset) Instantiate(Resources.Load("ActionLists/ObjectMovement/PointMoveActionList"));
        runToPointAsset = (ActionListAsset) Instantiate(Resources.Load("ActionLists/ObjectMovement/PointRunActionList"));
    }

    /// <summary>
    /// If the saved value is out of range, SetSceneIndex rejects it and the teleport uses the
    /// previous currentSceneIndex, which is 0 if it was never set.
    /// </summary>
    private void Init()
    {
        SetSceneIndexFromAcGlobalVariable();
        TeleportToSceneIndex(currentSceneIndex);
    }

    void FixedUpdate()
    {
        // Clears the throttle once a little over a second of fixed steps has passed since the walk
        // began.
        if (moving)
        {
            timeSinceLastMove += Time.deltaTime;
            if (timeSinceLastMove > maxTimeToWaitForNextMove)
            {
                timeSinceLastMove = 0;
                moving = false;
            }
        }
    }

    bool isSceneIndexValid(int sceneIndex)
    {
        return sceneIndex >= 0 && sceneIndex < points.Length;
    }

    /// <summary>
    /// Hides both arrows and stores the index locally and in the global variable, then lets
    /// EnableArrows show the arrows again. An out-of-range index changes nothing and returns false.
    /// </summary>
    bool SetSceneIndex(int sceneIndex)
    {
        if (isSceneIndexValid(sceneIndex)) // just in case
        {
            leftArrow.gameObject.SetActive(false);
            rightArrow.gameObject.SetActive(false);

            currentSceneIndex = sceneIndex;
            GlobalVariables.SetIntegerValue(sceneIndexGlobalVariableId, currentSceneIndex);

            EnableArrows();
            return true;
        }

        return false;
    }

    /// <summary>
    /// The right arrow is hidden only on the last marker when there is no exit scene, and the left
    /// arrow only on the first marker when there is no entry scene. For example, with 3 points and
    /// an exit scene set, index 2 still shows the right arrow, and pressing it loads the exit
    /// scene.
    /// </summary>
    void EnableArrows()
    {
        if (arrowsEnabled)
        {
            // check for cases where left and right arrows should be deactivated
            if (currentSceneIndex == points.Length - 1 && (exitSceneName == null || exitSceneName.Length == 0))
            {
                rightArrow.gameObject.SetActive(false);
            }
            else
            {
                rightArrow.gameObject.SetActive(true);
            }

            if (currentSceneIndex == 0 && (entrySceneName == null || entrySceneName.Length == 0))
            {
                leftArrow.gameObject.SetActive(false);
            }
            else
            {
                leftArrow.gameObject.SetActive(true);
            }
            
        }
    }

    public void SetSceneIndexFromAcGlobalVariable()
    {
        SetSceneIndex(GlobalVariables.GetIntegerValue(sceneIndexGlobalVariableId));
    }

    /// <summary>
    /// Re-applying the current index recomputes the arrows now that arrowsEnabled is true; it also
    /// rewrites the global variable.
    /// </summary>
    public void TurnOn()
    {
        arrowsEnabled = true;
        SetSceneIndex(currentSceneIndex);
        print("Turned On!");
    }

    public void TurnOff()
    {
        arrowsEnabled = false;
        leftArrow.gameObject.SetActive(false);
        rightArrow.gameObject.SetActive(false);
    }

    public void MoveLeft()
    {
        lock (syncLock)
        {
            // moving is set even when no step or scene change follows, so pressing at the edge is
            // also throttled.
            if (!moving && !KickStarter.actionListManager.IsGameplayBlocked())
            {
                moving = true;
                if (isSceneIndexValid(currentSceneIndex - 1))
                {
                    int newSceneIndex = currentSceneIndex - 1;

                    // Parameter 0 gets the NPC's ConstantID and parameter 1 gets the target
                    // marker's ConstantID; the asset's parameter order must match this.
                    moveToPointAsset.parameters[0].SetValue(trackableObject.GetComponent<ConstantID>().constantID);
                    moveToPointAsset.parameters[1].SetValue(points[newSceneIndex].GetComponent<ConstantID>().constantID);
                    AdvGame.RunActionListAsset(moveToPointAsset);

                    // The index changes as soon as the walk starts, not when it ends.
                    SetSceneIndex(newSceneIndex);
                }
                else if (!string.IsNullOrEmpty(entrySceneName))
                {
                    KickStarter.sceneChanger.ChangeScene(entrySceneName, -1, true);
                }
            }
        }
    }

    public void MoveRight()
    {
        lock (syncLock)
        {
            if (!moving && !KickStarter.actionListManager.IsGameplayBlocked())
            {
                moving = true;
                if (isSceneIndexValid(currentSceneIndex + 1))
                {
                    int newSceneIndex = currentSceneIndex + 1;

                    moveToPointAsset.parameters[0].SetValue(trackableObject.GetComponent<ConstantID>().constantID);
                    moveToPointAsset.parameters[1].SetValue(points[newSceneIndex].GetComponent<ConstantID>().constantID);
                    AdvGame.RunActionListAsset(moveToPointAsset);

                    SetSceneIndex(newSceneIndex);
                }
                else if (!string.IsNullOrEmpty(exitSceneName))
                {
                    KickStarter.sceneChanger.ChangeScene(exitSceneName, -1, true);
                }
            }
        }
    }

    /// <summary>
    /// SetSceneIndex doubles as the bounds check here, so currentSceneIndex already points at the
    /// target when the parameters are filled in.
    /// </summary>
    public void RunLeft()
    {
        if (SetSceneIndex(currentSceneIndex - 1)) // will be valid here, otherwise if won't pass
        {
            runToPointAsset.parameters[0].SetValue(trackableObject.GetComponent<ConstantID>().constantID);
            runToPointAsset.parameters[1].SetValue(points[currentSceneIndex].GetComponent<ConstantID>().constantID);
            AdvGame.RunActionListAsset(runToPointAsset);
        }
        else if (!string.IsNullOrEmpty(entrySceneName))
        {
            KickStarter.sceneChanger.ChangeScene(entrySceneName, -1, true);
        }
    }

    public void RunRight()
    {
        if (SetSceneIndex(currentSceneIndex + 1)) // will be valid here, otherwise if won't pass
        {
            runToPointAsset.parameters[0].SetValue(trackableObject.GetComponent<ConstantID>().constantID);
            runToPointAsset.parameters[1].SetValue(points[currentSceneIndex].GetComponent<ConstantID>().constantID);
            AdvGame.RunActionListAsset(runToPointAsset);
        }
        else if (!string.IsNullOrEmpty(exitSceneName))
        {
            KickStarter.sceneChanger.ChangeScene(exitSceneName, -1, true);
        }
    }

    /// <summary>
    /// sceneIndex must be a valid index into points.
    /// </summary>
    void TeleportToSceneIndex(int sceneIndex)
    {
        teleportAsset.parameters[0].SetValue(trackableObject.GetComponent<ConstantID>().constantID);
        teleportAsset.parameters[1].SetValue(points[sceneIndex].GetComponent<ConstantID>().constantID);
        AdvGame.RunActionListAsset(teleportAsset);
    }
}
