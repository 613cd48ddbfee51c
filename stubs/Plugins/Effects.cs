// Stand-ins for the effect plug-ins (a renderer's flare batch, an audio visualiser, an image effect):
// only the members the scripts use.
using UnityEngine;

public class ProFlareBatch : MonoBehaviour
{
	public int Updates { get; private set; }
	public void UpdateFlares() { Updates++; }
}

public class VisManager : MonoBehaviour
{
	public AudioSource audioSource;
}

public class SimplePixelizer : MonoBehaviour
{
	public int pixelize = 1;
}
