/*
 * Activates or deactivates one entry of the configured GameObject array by index, and ignores any
 * index outside the array.
 */
using UnityEngine;

public class ObjectEnableHelper : MonoBehaviour
{ 
    public GameObject[] gameObjects;

    void SetEnabled(int index)
    {
        if (index >= 0 && index < gameObjects.Length)
        {
            gameObjects[index].SetActive(true);
        }
    }

    void SetDisabled(int index)
    {
        if (index >= 0 && index < gameObjects.Length)
        {
            gameObjects[index].SetActive(false);
        }
    }
}
