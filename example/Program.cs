/*
 * Drives the game from text commands. Start fills Player.levels with the four scene builders, lets
 * go of the button, asks for level 0 and runs one frame so that level gets built. Main then passes
 * each console line to Run until input ends or a line reads quit. Run turns each command into
 * pointer state plus whole frames: press and move set Input.mousePosition from a world point,
 * press and release set Player.buttonDown, and wait runs frames. The tests call Start and Run
 * directly, so they play through the same path.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host: sets the build list, loads level 0 and plays typed commands, one a line.
/// </summary>
public static class Program {
	public static void Main() {
		Start();
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") Run(line);
	}

	public static void Start() {
		Player.levels = new Action[] { Scenes.Menu, Scenes.AirportRepair, Scenes.MachineRepair, Scenes.PlaneClean };
		Player.buttonDown = false;
		Application.LoadLevel(0);
		// Application.LoadLevel only records the index, and the level is built at the end of a
		// frame. Without this frame, no object would exist before the first command.
		Player.Frame();
	}

	/// <summary>press, move, release, wait S, load N, show NAME; a point is X Y or an object's name.</summary>
	public static void Run(string line) {
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (word.FirstOrDefault()) {
			// Each pointer command runs 0.1 s, which is 6 frames at 1/60 s. The first of those
			// frames sees the change in buttonDown and sends OnMouseDown or OnMouseUp; while the
			// button is held, the remaining frames send OnMouseDrag.
			case "press": if (Point(word)) { Player.buttonDown = true; Wait(0.1f); } break;
			case "move": if (Point(word)) Wait(0.1f); break;
			case "release": Player.buttonDown = false; Wait(0.1f); break;
			case "wait": Wait(Number(word[1])); break;
			case "load": Application.LoadLevel(int.Parse(word[1])); Player.Frame(); break;
			case "show": Console.WriteLine(Show(word[1])); break;
			case null: break;
			default: Console.WriteLine("commands: press X Y | press NAME, move, release, wait S, load N, show NAME, quit"); break;
		}
	}

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	static void Wait(float seconds) {
		// The count of frames is seconds × 60, rounded. "wait 0.02" gives 1.2, so 1 frame; "wait
		// 1.5" gives 90 frames; anything under 1/120 s gives no frame.
		for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++) Player.Frame();
	}

	static bool Point(string[] word) {
		// Two words name an object, and three or more are X Y numbers. One word, or a name that is
		// not in the level, prints a hint and returns false, so press and move do nothing.
		GameObject item = word.Length == 2 ? GameObject.Find(word[1]) : null;
		if (word.Length == 2 && item == null) Console.WriteLine(word[1] + ": not in the level");
		else if (word.Length < 2) Console.WriteLine("a point is X Y or an object's name");
		else {
			Vector3 world = item != null ? item.transform.position : new Vector3(Number(word[1]), Number(word[2]), 0);
			// Inverts Camera.ScreenToWorldPoint at 100 pixels a unit from the screen centre. "move
			// -2 0" on a 1024 × 600 screen gives the pixel (312, 300).
			Input.mousePosition = new Vector3(world.x * 100 + Screen.width / 2f, world.y * 100 + Screen.height / 2f, 0);
			return true;
		}
		return false;
	}

	static string Show(string name) {
		GameObject item = GameObject.Find(name);
		if (item == null) return name + ": not in the level";
		Transform at = item.transform;
		// Formats numbers invariantly, so decimals always print with a point. It then lists each
		// component's type name, adding the state of the kinds that hold one.
		return FormattableString.Invariant($"{name}: position {at.position}, rotation {at.localRotation.eulerAngles.z:0.##}, scale {at.localScale};")
			+ string.Concat(item.GetComponents<Component>().Select(part => " " + part.GetType().Name + part switch {
				tk2dSprite sprite => FormattableString.Invariant($" (alpha {sprite.color.a:0.##}, order {sprite.SortingOrder})"),
				tk2dButton button => $" (enabled {button.enabled})",
				AudioSource sound => $" (playing {sound.isPlaying})",
				ParticleSystem particle => $" (playing {particle.isPlaying})",
				tk2dSpriteAnimator animator => $" ({animator.clip}, playing {animator.playing})",
				_ => ""
			}));
	}
}
