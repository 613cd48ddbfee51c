/*
 * On a Clicked message, passes the configured layer to BackManager.SetMenuLayer.
 */
using UnityEngine;

public class SetMenuLayerOnClicked : MonoBehaviour
{
	public int layer;

	void Clicked()
	{
		BackManager.SetMenuLayer(layer);
	}
}
