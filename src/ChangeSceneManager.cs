/*
 * Loads a Unity scene by name when ChangeScene is called.
 */
using UnityEngine;
using AC;

public class ChangeSceneManager : MonoBehaviour
{
    public void ChangeScene(string sceneName)
    {
        Application.LoadLevel(sceneName);
    }
}
