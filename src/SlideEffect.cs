using UnityEngine;
using System.Collections;

public class SlideEffect : MonoBehaviour {

	public static bool isSlideEffectDone = true;
	float angle ;
	float time ;
	float speed ;
	string axis ;
	/// <summary>
	/// Unity creates components itself, so this constructor is not used by AddComponent.
	/// </summary>
	public SlideEffect(float angle,float time,float speed,string axis){
		this.angle = angle;
		this.time = time;
		this.axis = axis;
		this.speed = speed;
	}
	void Start () {
	}

	IEnumerator slideEffect(float angle,float time,float speed,string axis){
		// Set false for the whole slide; rotateDone sets it back.
		isSlideEffectDone = false;
		yield return new WaitForSeconds(0.5f);
		// axis names the rotated axis, like "z"; it is passed straight through as the tween key.
		iTween.RotateTo(gameObject,iTween.Hash(axis,angle,"time",time,"speed",speed,"onComplete", "rotateDone","onCompleteTarget",gameObject));
		// speed, when given, sets the turn's length, so the component waits for rotateDone before it removes itself.
		while (!isSlideEffectDone) yield return null;
		Destroy(gameObject.GetComponent<SlideEffect>());


	}

	public void rotateDone(){
		isSlideEffectDone = true;
	}
	~SlideEffect(){
		angle = 0;
		speed = 0;
		time = 0;
		axis = null;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
