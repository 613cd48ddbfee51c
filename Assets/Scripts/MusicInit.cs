using UnityEngine;

/// <summary>
/// Keeps one music object alive, reusing a scene one named ProtonOST before loading prefabs.
/// </summary>
public class MusicInit : MonoBehaviour
{
    public static GameObject MusicInstance
    {
        get
        {
            if (mMusicInstance == null)
            {
                // Try to find an instance in the level. Could be added manually.
				GameObject foundInstance = GameObject.Find("ProtonOST");
				// Find matches an object's name, so a clone named "ProtonOST(Clone)" is not
				// reused.
				if (foundInstance != null)
				{
					mMusicInstance = foundInstance;
					return mMusicInstance;
				} else {
					// Both prefabs are created, but only the playlist manager is stored.
					foundInstance = Instantiate(Resources.Load("ProtonOST")) as GameObject;
					foundInstance = Instantiate(Resources.Load("ProtonOST_PlayListManager")) as GameObject;
					mMusicInstance = foundInstance;
					return mMusicInstance;
				}
            }
            return mMusicInstance;
        }
    }

    private static MusicInit mInstance;
	private static GameObject mMusicInstance;
    
    // Initialization
    void Start()
    {
        // Store reference to this instance
        mInstance = this;

        // Store reference to the music object
       	mMusicInstance = MusicInstance;
    }
}
