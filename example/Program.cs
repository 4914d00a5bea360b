// Starts the game and takes the host's commands, one a line on standard input (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program {
	public static void Main() {
		Scenes.Start();
		// Lines are read until standard input ends or a trimmed line reads quit; each answer is
		// written unchanged, since every line Do prints already ends in a newline.
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") Console.Write(Do(line));
	}

	/// <summary>
	/// Runs one command and returns what it printed. Blank input gives an empty answer. Missing or
	/// unreadable words answer cannot read, and any other exception passes out of Do.
	/// </summary>
	public static string Do(string line) {
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		// The arguments are rejoined with single spaces, so a control name that contains spaces
		// comes through the split whole.
		string rest = string.Join(" ", words.Skip(1));
		StringWriter output = new StringWriter();
		try {
			switch (words[0]) {
				case "frames": for (int i = int.Parse(words[1]); i > 0; i--) Engine.Frame(); break;
				case "show": for (int i = 0; i < GUI.last.Count; i++) output.WriteLine(i + " " + GUI.last[i]); break;
				case "objects": Objects(output); break;
				case "click": Target(rest, null, output); break;
				// The last word is the value and everything before it is the control, so set
				// Revers mouse true targets Revers mouse with true. With a single word after set,
				// LastIndexOf gives -1, Substring throws and the answer is cannot read.
				case "set": Target(rest.Substring(0, rest.LastIndexOf(' ')), words.Last(), output); break;
				// The frame run here is the one in which the pressed key is seen.
				case "key": Input.Press(words.Length > 1 ? rest : words[1]); Engine.Frame(); break;
				case "hold":
					float value = 0;
					// A trailing number counts as the value only after two or more words. So hold
					// Mouse Y -1 holds Mouse Y at -1, while hold Vertical holds Vertical at 1.
					bool valued = words.Length > 2 && float.TryParse(words.Last(), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
					Input.Hold(valued ? rest.Substring(0, rest.LastIndexOf(' ')) : rest, valued ? value : 1);
					break;
				case "release": Input.Release(rest); break;
				case "other-room": PhotonNetwork.OtherRoom(words[1], int.Parse(words[2]), int.Parse(words[3])); break;
				case "other-player": OtherPlayer(words, output); break;
				default: output.WriteLine("unknown command: " + words[0]); break;
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentOutOfRangeException) {
			output.WriteLine("cannot read: " + line);
		}
		return output.ToString();
	}

	/// <summary>
	/// GUI.Target only names the control and value. A control takes them during the frame that
	/// follows, and GUI.targetTaken tells afterwards whether one did.
	/// </summary>
	static void Target(string control, string value, TextWriter output) {
		GUI.Target(control, value);
		Engine.Frame();
		if (!GUI.targetTaken) output.WriteLine("no control took: " + control);
	}

	// Another client's player joins our room, at X Y Z or 2 ahead of ours.
	static void OtherPlayer(string[] words, TextWriter output) {
		// With no view of ours and no coordinates given, the other player is placed at the origin.
		PhotonView mine = UnityEngine.Object.FindObjectsOfType(typeof(PhotonView)).Cast<PhotonView>().FirstOrDefault(v => v.isMine);
		Vector3 at = words.Length > 4 ? new Vector3(float.Parse(words[2]), float.Parse(words[3]), float.Parse(words[4]))
			: mine != null ? mine.transform.TransformPoint(0, 0, 2) : Vector3.zero;
		GameObject other = PhotonNetwork.OtherPlayer(at);
		if (other == null) output.WriteLine("not in a room");
		else other.GetComponent<Player>().text1 = words[1];
	}

	static void Objects(TextWriter output) {
		output.WriteLine("level " + Application.loadedLevel + " \"" + Application.loadedLevelName + "\"");
		output.WriteLine("screen: full screen " + Screen.fullScreen + ", cursor locked " + Screen.lockCursor + ", cursor shown " + Screen.showCursor);
		output.WriteLine("audio: volume " + AudioListener.volume + ", speakers " + AudioSettings.speakerMode);
		output.WriteLine("quality: " + QualitySettings.currentLevel + ", shadow distance " + QualitySettings.shadowDistance);
		output.WriteLine("photon: connected " + PhotonNetwork.connected + " as " + PhotonNetwork.playerName + ", room " + (PhotonNetwork.room == null ? "none" : PhotonNetwork.room.ToString())
			+ ", rooms listed [" + string.Join("; ", PhotonNetwork.GetRoomList().Select(r => r.ToString())) + "]");
		// Only root objects start a walk, and Describe reaches their children through the
		// transforms, two spaces deeper per level.
		foreach (GameObject g in Engine.objects.Where(g => g.transform.parent == null)) Describe(g, "", output);
	}

	static void Describe(GameObject g, string indent, TextWriter output) {
		// An inactive object is skipped together with its whole subtree.
		if (!g.active) return;
		output.WriteLine(indent + g.name + " [" + g.tag + "] " + string.Join(", ", g.GetComponents<Component>().Select(c => c.ToString())));
		foreach (Transform child in g.transform) Describe(child.gameObject, indent + "  ", output);
	}
}
