using UnityEngine;

/// <summary>
/// Allows you to reload the current scene by pressing the R key.
/// </summary>
public class ResetScene : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // This reloads the active scene by index, restarting it from its initial state.
        if (Input.GetKeyDown(KeyCode.R))
            Application.LoadLevel(Application.loadedLevel);
    }
}
