/*
 * When the component starts, it sets the _Color property of every material in the list to
 * initialColor.
 */
using UnityEngine;


public class MaterialSetColor : MonoBehaviour
{
	public Material[] materials;
	public Color initialColor = Color.red;
	
	private void Start()
	{
		foreach(Material m in materials)
			m.SetColor("_Color", initialColor);
	}
}
