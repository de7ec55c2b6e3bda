using UnityEngine;

/// <summary>
/// Holds timer values only; nothing here counts them down.
/// </summary>
public class TimeHandler : MonoBehaviour {
	public float f_Munites = 0f;
	public float f_Miliseconds = 0f;
	public float f_Seconds = 50f;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
