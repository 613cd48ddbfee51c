using UnityEngine;

[RequireComponent(typeof(TextMesh))]
public class SetLevelDisplay : MonoBehaviour
{
	void Start ()
	{
		TextMesh tm = GetComponent<TextMesh>();
		// Each piece overwrites the text, so only the part after the last '0' shows.
		string[] flattenedLevelname = Application.loadedLevelName.Split('0');
		foreach(string level in flattenedLevelname) {
			tm.text = "LEVEL " + level;
		}
	}
}
