// Stand-ins for the vibration plug-in (a device) and the audio middleware: each records what was asked of it.
using System.Collections.Generic;

public static class WSVibrator
{
	public static readonly List<int> Requests = new List<int>();
	public static void Vibrate(int milliseconds) { Requests.Add(milliseconds); }
}

public static class MasterAudio
{
	public static readonly List<string> PlaylistClips = new List<string>();
	public static void TriggerPlaylistClip(string clipName) { PlaylistClips.Add(clipName); }
}
