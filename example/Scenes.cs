/*
 * Builds each level in code. Each builder makes GameObjects through Part or Put, giving them the
 * names, tags, positions and components that the scripts look up. Player.Frame runs the builder
 * chosen by Application.LoadLevel after it clears the old level. Every script added here is queued
 * for Start on the next frame, so a script's Start can Find any object from the same builder. Put
 * always adds a tk2dSprite first, so alpha and sorting order exist to read and set, and Hide
 * starts an object at alpha 0.
 */
using System;
using UnityEngine;

/// <summary>
/// The build list's levels: the objects that the scripts Find or that carry a script, where the
/// scripts' numbers put them. The art is blank: a tk2dSprite with no image.
/// </summary>
public static class Scenes {
	public static void Menu() {
		// The menu's two buttons send their messages to this object.
		GameObject menu = Part("MainMenu", typeof(MainMenu));
		Part("bgsound", typeof(AudioSource));
		Put("hammer", -3.5f, -2f);
		Put("title", 2.334399f, 4.5f);
		// Both buttons start disabled, and the intro test expects them enabled after 1.5 s.
		Button("playbtn", 0.1613066f, -4f, menu, "tab_OnPlay");
		Button("ratebtn", 0.1146187f, -5f, menu, "tab_OnRate");
		Put("plane1", 5.8f, 1.595463f);
		Put("plane2", -5.8f, 0.0260185f);
		Put("plane3", -5.8f, 1.941448f);
		// The clouds sit at x -4, -2, 0 and 2.
		for (int i = 1; i <= 4; i++) Put("cloud" + i, -6f + i * 2f, 1.661489f);
		Put("LoopRotate", 4f, -2f, typeof(LoopRotate));
		Put("Rotation", -4.2f, 2.2f, typeof(Rotation));
		Put("ScrollScript", 0f, -2.9f, typeof(ScrollScript));
	}

	public static void AirportRepair() {
		Part("AirportRepair", typeof(global::AirportRepair));
		Particles();
		Put("Arrow", -3.884488f, -1.961047f, typeof(DownArrowEffect));
		Put("hammer", -3.88f, -2.6f, typeof(Drag));
		Put("cloth", -2.4f, -2.5f, typeof(Drag), typeof(CollisionScript));
		Put("PatchBox", 3f, 2.4f);
		for (int i = 1; i <= 4; i++) {
			// The patches sit at x 1.2, 2.4, 3.6 and 4.8. Their targets "d", with the hidden
			// copies "c" on top, sit at x -2.5, -1.3, -0.1 and 1.1.
			Put("patch" + i, i * 1.2f, 2.4f, typeof(Drag), typeof(PBE)).tag = "patch";
			Put("patch" + i + "d", i * 1.2f - 3.7f, 1.6f);
			Hide(Put("patch" + i + "c", i * 1.2f - 3.7f, 1.6f));
		}
		// scannerbtn starts disabled, and the patch test expects it enabled after the fourth
		// patch.
		Put("scannerbtn", -3.918429f, 0.6f, typeof(BoxCollider), typeof(tk2dButton)).GetComponent<tk2dButton>().enabled = false;
		Part("Dust");
		for (int i = 1; i <= 4; i++) {
			// The dust sits at x -1.5, 0, 1.5 and 3, with each "darrow" one above it at y 1. Order
			// -5 is the resting value that the cloth test checks.
			Put("dust" + i, i * 1.5f - 3f, -0.2f, typeof(BoxCollider)).tag = "dust";
			GameObject arrow = Put("Arrow" + i, i * 1.5f - 3f, 1f, typeof(BoxCollider));
			arrow.tag = "darrow";
			arrow.GetComponent<tk2dSprite>().SortingOrder = -5;
		}
	}

	public static void MachineRepair() {
		Part("MachineRepair", typeof(global::MachineRepair));
		Put("Arrow", -3.884488f, -1.961047f, typeof(DownArrowEffect));
		Put("hammer", -3.88f, -2.6f, typeof(MachineRepairDrag));
		Put("door", -2f, 0f);
		Put("damage", 1.8f, -0.6f);
		Put("dust", 0.1f, 0.15f);
		Put("cloth", 3.9f, -2.5f, typeof(MachineRepairDrag), typeof(AudioSource));
	}

	/// <summary>2 dustbin items, 2 basket items, 4 foods, 10 glasses and 4 pillows (in PillowBox, above the screen).</summary>
	public static void PlaneClean() {
		Part("PlaneClean", typeof(global::PlaneClean));
		Particles();
		Put("GlassesBox", 0f, 2.5f);
		for (int i = 1; i <= 10; i++) {
			Put("glass" + i, i - 5.5f, 2.5f, typeof(PlaneCleanDrag)).tag = "glasses";
			Hide(Put("glass" + i + "a", i - 5.5f, 1.6f));
		}
		// PillowBox starts at y 4.5, above the 3-unit top edge of a 600-pixel screen. Each pillow
		// is made its child, keeping its world position, so moving the box carries them all.
		Transform pillowBox = Put("PillowBox", 0f, 4.5f).transform;
		for (int i = 1; i <= 4; i++) {
			GameObject pillow = Put("pillow" + i, i - 2.5f, 4.5f, typeof(PlaneCleanDrag));
			pillow.tag = "pillow";
			pillow.transform.parent = pillowBox;
			Hide(Put("pillow" + i + "a", i - 2.5f, 0.9f));
		}
		for (int i = 1; i <= 4; i++) {
			// People sit at x -1.5, 0, 1.5 and 3. Each food keeps its world spot when parented, so
			// food1's local position becomes (-1 + 1.5, -2.5 + 0.6) = (0.5, -1.9).
			Transform person = Put("person" + i, i * 1.5f - 3f, -0.6f, typeof(tk2dSpriteAnimator)).transform;
			Put("eatingcollider" + i, i * 1.5f - 3f, 0.3f, typeof(BoxCollider), typeof(CollisionScript));
			GameObject food = Put("food" + i, i - 2f, -2.5f, typeof(PlaneCleanDrag), typeof(FBE), typeof(tk2dSpriteAnimator));
			food.tag = "food";
			food.transform.parent = person;
		}
		Put("dustbinclose", 4.05f, -2.2f);
		Put("dustcollider", 4.05f, -1f, typeof(BoxCollider), typeof(CollisionScript));
		Put("dbitem1", 2.8f, -1.5f, typeof(PlaneCleanDrag), typeof(ScaleBtnEffect)).tag = "dbitem";
		Put("dbitem2", 4.3f, 0.4f, typeof(PlaneCleanDrag), typeof(ScaleBtnEffect)).tag = "dbitem";
		Put("basket", -3.3f, -2.4f);
		Put("basketcollider", -3.3f, -1.4f, typeof(BoxCollider), typeof(CollisionScript));
		Put("bitem1", -2.1f, -1.3f, typeof(PlaneCleanDrag), typeof(ScaleBtnEffect)).tag = "bitem";
		Put("bitem2", -4.5f, -0.3f, typeof(PlaneCleanDrag), typeof(ScaleBtnEffect)).tag = "bitem";
		Put("wiper", -3f, 1f, typeof(PlaneCleanDrag));
		Hide(Put("Arrow1", 3.2f, -1f, typeof(LeftArrowEffect)));
		Hide(Put("Arrow2", -4.3f, -1.4f, typeof(LeftArrowEffect)));
		// Arrow3 to Arrow6 sit hidden at x -4.5 to -1.5. The wiper test expects them shown only
		// while the wiper is held.
		for (int i = 3; i <= 6; i++) Hide(Put("Arrow" + i, i - 7.5f, 1.9f));
		// The blinking objects sit at x -3, -1, 1 and 3.
		for (int i = 1; i <= 4; i++) Put("blink" + i, i * 2f - 5f, -2.95f, typeof(BlinkEffect));
		Put("homebtn", -6.5f, 1.059257f);
		Put("ratebtn", -6.5f, -0.24f);
		Put("retrybtn", -6.5f, -1.57f);
	}

	static void Particles() {
		Part("TaskParticle", typeof(ParticleSystem));
		Part("TaskCompleteParticle", typeof(ParticleSystem));
	}

	static void Button(string name, float x, float y, GameObject target, string message) {
		// The BoxCollider, 1 × 1 units by default, is what Player's pointer hits. tk2dButton acts
		// on OnMouseUp, so a button is only clickable through it.
		tk2dButton button = Put(name, x, y, typeof(BoxCollider), typeof(tk2dButton)).GetComponent<tk2dButton>();
		button.enabled = false;
		button.targetObject = target;
		button.messageName = message;
	}

	static GameObject Part(string name, params Type[] parts) {
		GameObject item = new GameObject(name);
		foreach (Type part in parts) item.AddComponent(part);
		return item;
	}

	static GameObject Put(string name, float x, float y, params Type[] parts) {
		// The sprite is added before any other part, so every object from Put answers
		// GetComponent<tk2dSprite> and can go through Hide.
		GameObject item = Part(name, typeof(tk2dSprite));
		item.transform.position = new Vector3(x, y, 0);
		foreach (Type part in parts) item.AddComponent(part);
		return item;
	}

	static void Hide(GameObject item) {
		// Only alpha changes. The object can still be found, and its BoxCollider, if any, still
		// takes pointer presses and triggers.
		item.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
	}
}
