/*
 * Keeps the attached GameObject alive across scene loads, starting from Awake.
 */
using UnityEngine;

public class MakeObjectPersistent : MonoBehaviour
{
	void Awake()
	{
		DontDestroyOnLoad (this.gameObject);

	}


}
