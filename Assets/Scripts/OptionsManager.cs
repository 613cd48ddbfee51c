/*
 * Shows the on button and hides the off button when the stored FingerOffset preference is nonzero,
 * and does the reverse when it is zero or unset.
 */
using UnityEngine;
using System.Collections;

public class OptionsManager : MonoBehaviour
{
	public GameObject onButton;
	public GameObject offButton;

	void Start()
	{
		ActivateButtons();
	}

	void ActivateButtons()
	{
		if(PlayerPrefs.GetInt("FingerOffset") == 0)
		{
			onButton.active = false;
			offButton.active = true;
		}
		else 
		{
			onButton.active =  true;
			offButton.active =  false;
		}
	}

	/// <summary>
	/// Refreshes both buttons whenever the key-value store reports changed keys.
	/// </summary>
	void keyValueStoreDidChangeEvent(ArrayList keys)
	{
		ActivateButtons();
	}

	void OnDestroy()
	{
	}
}
