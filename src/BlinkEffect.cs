using UnityEngine;

/// <summary>
/// Flips the sprite between shown and hidden every half second.
/// </summary>
public class BlinkEffect : MonoBehaviour {
	void Start () {
		Invoke("blink",0.5f);
	}

	void blink () {
		tk2dSprite sprite = GetComponent<tk2dSprite>();
		sprite.color = new Color(1,1,1,sprite.color.a > 0 ? 0 : 1);
		Invoke("blink",0.5f);
	}
}
