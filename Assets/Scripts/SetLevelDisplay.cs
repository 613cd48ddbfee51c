using UnityEngine;

[RequireComponent(typeof(TextMesh))]
public class SetLevelDisplay : MonoBehaviour
{
	void Start ()
	{
		TextMesh tm = GetComponent<TextMesh>();
		// Each piece overwrites the text, so only the number after "Level", without its leading
		// '0', shows.
		string[] flattenedLevelname = Application.loadedLevelName.Split(new string[] { "Level0", "Level" }, System.StringSplitOptions.None);
		foreach(string level in flattenedLevelname) {
			tm.text = "LEVEL " + level;
		}
	}
}
