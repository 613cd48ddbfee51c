/*
 * Holds a material list plus a start and a pulse colour; this class never reads them.
 */
using UnityEngine;

public class MaterialPulse : MonoBehaviour
{
	public Material[] materials;
	public Color initialColor = Color.black;
	public Color pulseColor = Color.white;
}
