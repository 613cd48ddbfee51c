using UnityEngine;

public class PrintPath : MonoBehaviour {

	// Use this for initialization
	void Start () {
		string path = Application.streamingAssetsPath;
		// Requires a TextMesh on this object; the shown path differs per platform.
		GetComponent<TextMesh>().text = path;


	}

}
