// The host's part that the Unity player plays in the real game: starts the first scene, then turns typed
// commands, one a line, into touches and frames. Debug.Log lines print as they come.
using System;
using System.IO;
using UnityEngine;

public static class Program {
	const int FramesPerSecond = 60;

	static void Main () {
		Run (Console.In);
	}

	public static void Run (TextReader input) {
		Scenes.Register ();
		Engine.Load (Scenes.First);
		string line;
		while (!Engine.quit && (line = input.ReadLine ()) != null) {
			string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 0) {
				continue;
			}
			try {
				Command (word);
			} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
				Console.WriteLine ("cannot read: " + line);
			}
		}
	}

	static void Command (string[] word) {
		switch (word[0]) {
		case "tap":
			Tap (word[1], word.Length > 2 ? int.Parse (word[2]) : 1);
			break;
		case "swipe":
			Swipe (float.Parse (word[1]), float.Parse (word[2]));
			break;
		case "key":
			Engine.Key (Enum.Parse<KeyCode> (word[1]));
			Frames (1);
			Engine.Key (KeyCode.None);
			break;
		case "wait":
			Frames ((int)(float.Parse (word[1]) * FramesPerSecond));
			break;
		case "show":
			Show ();
			break;
		default:
			Console.WriteLine ("unknown command: " + word[0]);
			break;
		}
	}

	// Press and release over the centre of the object's GUITexture.
	static void Tap (string name, int count) {
		GameObject go = GameObject.Find (name);
		GUITexture gui = go ? go.GetComponent<GUITexture> () : null;
		if (!gui) {
			Console.WriteLine ("no object " + name + " to tap");
			return;
		}
		Vector3 at = gui.transform.position;
		for (int i = 0; i < count; i++) {
			Engine.Mouse (at.x * Screen.width, at.y * Screen.height, true);
			Frames (1);
			Engine.Mouse (at.x * Screen.width, at.y * Screen.height, false);
			Frames (1);
		}
	}

	// Press low in the middle of the screen, drag by (dx, dy) over six frames, release.
	static void Swipe (float dx, float dy) {
		float x = Screen.width / 2, y = Screen.height / 8;
		for (int i = 0; i <= 6; i++) {
			Engine.Mouse (x + dx * i / 6, y + dy * i / 6, true);
			Frames (1);
		}
		Engine.Mouse (x + dx, y + dy, false);
		Frames (1);
	}

	static void Frames (int count) {
		for (int i = 0; i < count && !Engine.quit; i++) {
			Engine.Frame ();
		}
	}

	static void Show () {
		Console.WriteLine ("level " + Application.loadedLevelName);
		foreach (GameObject go in Engine.objects) {
			GUIText guiText = go.GetComponent<GUIText> ();
			TextMesh textMesh = go.GetComponent<TextMesh> ();
			GUITexture gui = go.GetComponent<GUITexture> ();
			if (guiText || textMesh || gui) {
				Console.WriteLine (go.name + ":" + (guiText ? " " + guiText.text : "") + (textMesh ? " " + textMesh.text : "")
					+ (gui && gui.texture ? " [" + gui.texture.name + "]" : ""));
			}
		}
	}
}
