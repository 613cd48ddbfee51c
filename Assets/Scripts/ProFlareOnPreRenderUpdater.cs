using UnityEngine;

[ExecuteInEditMode()]
public class ProFlareOnPreRenderUpdater : MonoBehaviour
{
	///<summary>Optional: Flare batch to update.</summary>
	public ProFlareBatch batch;

	void Start ()
	{
		if (!batch)
		{
			// Disabling stops the later update callbacks.
			enabled = false;
		}
	}
	
	void OnPreRender ()
	{
		// Check for flare batch.
		if (batch)
		{
			// Update flares.
			batch.UpdateFlares();
		}
	}

	void LateUpdate ()
	{
		// Outside play mode, flares also refresh on each editor update.
		if(!Application.isPlaying && batch)
		{
			batch.UpdateFlares();
		}
	}
}
