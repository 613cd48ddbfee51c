using UnityEngine;

/// <summary>
/// Keeps one music object alive, reusing a scene one named ProtonOST before loading prefabs.
/// </summary>
public class MusicInit : MonoBehaviour
{
    public static GameObject OcculusCameraInstance
    {
        get
        {
            if (mOcculusCameraInstance == null)
            {
                // Try to find an instance in the level. Could be added manually.
				GameObject foundInstance = GameObject.Find("ProtonOST");
				// Find matches an object's name, so a clone named "ProtonOST(Clone)" is not
				// reused.
				if (foundInstance != null)
				{
					mOcculusCameraInstance = foundInstance;
					return mOcculusCameraInstance;
				} else {
					// Both prefabs are created, but only the playlist manager is stored.
					foundInstance = Instantiate(Resources.Load("ProtonOST")) as GameObject;
					foundInstance = Instantiate(Resources.Load("ProtonOST_PlayListManager")) as GameObject;
					mOcculusCameraInstance = foundInstance;
					return mOcculusCameraInstance;
				}
            }
            return mOcculusCameraInstance;
        }
    }

    private static MusicInit mOVRCameraFollowerInstance;
	private static GameObject mOcculusCameraInstance;
    
    // Initialization
    void Start()
    {
        // Store reference to this instance
        mOVRCameraFollowerInstance = this;

        // Store reference to the music object
       	mOcculusCameraInstance = OcculusCameraInstance;
    }
}
