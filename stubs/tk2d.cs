// Stand-in for the 2D Toolkit plug-in's sprite, sprite animator and button: they keep what the
// scripts set and read; nothing is drawn or animated.
using UnityEngine;

public class tk2dSprite : Component {
	public Color color = new Color(1, 1, 1, 1);
	public int SortingOrder;
}

public class tk2dSpriteAnimator : Component {
	public string clip;
	public bool playing;

	public void Play(string name) {
		clip = name;
		playing = true;
	}

	public void Resume() => playing = true;

	public void Stop() => playing = false;
}

/// <summary>A click on its object while it is enabled sends messageName to targetObject.</summary>
public class tk2dButton : Behaviour {
	public GameObject targetObject;
	public string messageName;

	void OnMouseUp() {
		if (enabled && targetObject != null) targetObject.SendMessage(messageName);
	}
}
