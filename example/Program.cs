// The start: it does the host's part that Unity does for the game. Scenes are not written, so it builds
// both levels in code (missing art is a blank Texture), runs frames and passes on the player's
// contacts, read as commands from standard input.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {
	public static readonly string[] Parts = { "Head", "LeftElbow", "LeftFoot", "LeftHand", "LeftHip", "LeftKnee", "LeftShoulder", "RightElbow", "RightFoot", "RightHand", "RightHip", "RightKnee", "RightShoulder", "Torso", "Waist" };
	const string Usage = "usage: wait SECONDS | touch OBJECT OTHER | hold KEY";

	public static void Main () {
		Load ();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine ()) != null)
			Console.WriteLine (Command (line));
	}

	/// <summary>
	/// Registers both levels under the names that the scripts load, then loads "EfficientBody" and
	/// wakes and starts its scripts in a frame of 0 s, so that a first contact finds them ready.
	/// </summary>
	public static void Load () {
		Application.levels["EfficientBody"] = EfficientBody;
		Application.levels["black"] = () => new GameObject ("black", typeof (blackScript));
		Application.BuildLevel ("EfficientBody");
		Application.Frame (0);
	}

	static void EfficientBody () {
		foreach (string part in Parts)
			new GameObject (part, typeof (Collider)).tag = part.EndsWith ("Hand") ? "hand" : "bodyPart";
		new GameObject ("behind", typeof (Collider), typeof (AudioSource));
		new GameObject ("instantiator");
		new GameObject ("followCamera", typeof (Camera));
		new GameObject ("armOne", typeof (Collider), typeof (ArmOneTrigger));
		new GameObject ("armTwo", typeof (Collider), typeof (ArmTwoTrigger));
		new GameObject ("armThree", typeof (Collider), typeof (ArmThreeTrigger));
		new GameObject ("armFour", typeof (Collider), typeof (ArmFourTrigger));
		new GameObject ("floor", typeof (Collider), typeof (footstepHolder));
		for (int step = 1; step <= 4; step++)
			new GameObject ("step" + step, typeof (AudioSource));
		GameObject blood = Prefab ("blood", typeof (TimedObjectDestructor), typeof (Renderer), typeof (animateTexture));
		blood.GetComponent<animateTexture> ().textures = new Texture[] { new Texture (), new Texture () };
		GameObject ball = Prefab ("ball", typeof (Collider), typeof (Renderer), typeof (ConstantForce), typeof (ballScript));
		ball.GetComponent<ballScript> ().bloods = blood.transform;
		new GameObject ("main", typeof (mainInstantiateScript)).GetComponent<mainInstantiateScript> ().enemies = ball.transform;
	}

	static GameObject Prefab (string name, params Type[] types) {
		GameObject prefab = new GameObject (name, types);
		Application.objects.Remove (prefab);
		return prefab;
	}

	/// <summary>
	/// Carries out one command and returns the line that reports on it, or the usage.
	/// </summary>
	public static string Command (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string verb = words.Length > 0 ? words[0] : "";
		GameObject target = words.Length == 3 ? GameObject.Find (words[1]) : null;
		Collider other = words.Length == 3 ? GameObject.Find (words[2])?.GetComponent<Collider> () : null;
		if (verb == "hold" && words.Length == 2) {
			Input.held.Add (words[1]);
			return Status ();
		}
		if (verb == "wait" && words.Length == 2 && float.TryParse (words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) && seconds >= 0) {
			for (int frames = (int)Math.Round (seconds * 10); frames > 0; frames--)
				Application.Frame (0.1f);
		} else if (verb == "touch" && target != null && other != null) {
			target.SendMessage ("OnTriggerEnter", other);
			Application.Frame (0);
		} else {
			return Usage;
		}
		Input.held.Clear ();
		return Status ();
	}

	static string Status () {
		string status = FormattableString.Invariant ($"time {Time.time:0.0} level {Application.loadedLevelName}");
		if (Application.loadedLevelName != "EfficientBody")
			return status;
		int balls = Application.objects.FindAll (obj => obj.name == "ball(Clone)").Count;
		string away = string.Join (",", Array.FindAll (Parts, part => GameObject.Find (part).transform.position.x == 5000));
		return status + FormattableString.Invariant ($" PL {GameObject.Find ("main").GetComponent<mainInstantiateScript> ().PL} balls {balls} fieldOfView {GameObject.Find ("followCamera").GetComponent<Camera> ().fieldOfView} away {away}");
	}
}
