using UnityEngine;

public class PBE : MonoBehaviour
{
		// Use this for initialization
		void Start ()
		{
				// Grows to 1.5 times and back with an elastic ease, forever, to draw attention.
				iTween.ScaleTo (gameObject, iTween.Hash ("x",1.5f,"y",1.5f,"time",0.5f,"easetype", iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.pingPong));
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}
}
