/*
 * Runs trigger logic chosen by the name of the GameObject it sits on. A "cloth" fades dust and
 * arrow sprites while they overlap it. Each "eatingcollider" takes only its own matching food,
 * locks it in place and starts the eating animations. "dustcollider" and "basketcollider" take
 * tagged items and drop them into their containers. The food field links the eating branch to
 * stop(), which runs later through an iTween oncomplete (food1 to food3) or through Invoke (food4)
 * and uses that name to find and destroy the food.
 */
using UnityEngine;


public class CollisionScript : MonoBehaviour {
	/// <summary>
	/// Name of the last food this collider took. stop() reads it, so it must be set before stop()
	/// runs.
	/// </summary>
	public string food;
	void Start () {
		
		
	}
	/// <summary>
	/// Runs on every physics step while the overlap lasts, so the cloth's fade goes one step at a
	/// time. A sprite at alpha 1 needs about 100 steps of 0.01 before it reaches the removal
	/// branch.
	/// </summary>
	void OnTriggerStay(Collider other) {
		if (gameObject.name == "cloth") {
			Debug.Log ("out Colliding");
			if (other.gameObject.tag == "dust" || other.gameObject.tag == "darrow") {
				Debug.Log ("in Colliding");
				if(other.gameObject.GetComponent<tk2dSprite>().color.a > 0){
					Debug.Log("Yes in Rect of dust in if  condition ");
					// The RGB is reset to white while only alpha drops, so any tint is lost; for
					// example, alpha 0.50 becomes 0.49.
					other.gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, other.gameObject.GetComponent<tk2dSprite>().color.a - 0.01f);

				}else{
					// Removing the other object's BoxCollider ends its overlap, so later steps
					// stop reaching this cleanup for that object.
					Destroy(other.gameObject.GetComponent<BoxCollider>());
					if(other.gameObject.tag == "dust"){
						AirportRepair.taskParticle();
						other.gameObject.transform.parent = GameObject.Find("Dust").transform;
					}
					if(other.gameObject.tag == "darrow"){
						other.gameObject.transform.localPosition =  new Vector2(5.506474f, -1.846587f);
					}
				}
			}
		}
		if (gameObject.name == "eatingcollider1") {
			Debug.Log ("out Colliding");
			// Removing FBE, the drag script and the collider, and stopping its tweens, detaches
			// the food from the player. This branch therefore fires once per food.
			if (other.gameObject.name == "food1") {
				Debug.Log ("in Colliding");
				PlaneClean.taskParticle();
				other.gameObject.GetComponent<tk2dSprite>().SortingOrder = 7;
				food = other.gameObject.name;
				Destroy(other.GetComponent<FBE>());
				iTween.Stop(other.gameObject);
				Destroy(other.GetComponent<PlaneCleanDrag>());
				Destroy(other.GetComponent<BoxCollider>());
				other.gameObject.transform.localPosition =  new Vector2( -0.1011262f, 1.7f);
				other.gameObject.transform.localScale =  new Vector2( 0.407234f, 0.407234f);
				// The same scale was set directly just above, so this 0.1 second tween does not
				// change the size.
				iTween.ScaleTo(GameObject.Find("food1"),iTween.Hash("x",0.407234f,"y",0.407234f,"time",0.1f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete",string.Empty,"oncompletetarget",gameObject));
				GameObject.Find("person1").GetComponent<tk2dSpriteAnimator>().Play("char1_ani");
				GameObject.Find("food1").GetComponent<tk2dSpriteAnimator>().Play("food1_ani");
				GameObject.Find("person1").GetComponent<tk2dSpriteAnimator>().Resume();
				GameObject.Find("food1").GetComponent<tk2dSpriteAnimator>().Resume();
				// The 3 second rise ends by calling stop() on this collider's own GameObject, so
				// stop() runs on the component that stored food.
				iTween.MoveTo (GameObject.Find("food1"),iTween.Hash("x",-0.1011262f, "y",1.98f,"time",3.0f,"islocal",true,"easetype",iTween.EaseType.linear, "oncomplete","stop","oncompletetarget",gameObject));
			}
		}
		if (gameObject.name == "eatingcollider2") {
			Debug.Log ("out Colliding");
			if (other.gameObject.name == "food2") {
				PlaneClean.taskParticle();
				Debug.Log ("in Colliding");
				other.gameObject.GetComponent<tk2dSprite>().SortingOrder = 7;
				food = other.gameObject.name;
				Destroy(other.GetComponent<FBE>());
				iTween.Stop(other.gameObject);
				Destroy(other.GetComponent<PlaneCleanDrag>());
				Destroy(other.GetComponent<BoxCollider>());
				other.gameObject.transform.localPosition =  new Vector2( 0.004151344f, 1.59f);
				// Unlike food1, food2 has no direct scale set first, so this tween does the
				// resizing over 0.1 seconds.
				iTween.ScaleTo(GameObject.Find("food2"),iTween.Hash("x",0.4846544f,"y",0.4846544f,"time",0.1f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete",string.Empty,"oncompletetarget",gameObject));
				GameObject.Find("person2").GetComponent<tk2dSpriteAnimator>().Play("char2_ani");
				GameObject.Find("food2").GetComponent<tk2dSpriteAnimator>().Play("food2_ani");
				GameObject.Find("person2").GetComponent<tk2dSpriteAnimator>().Resume();
				GameObject.Find("food2").GetComponent<tk2dSpriteAnimator>().Resume();
				iTween.MoveTo (GameObject.Find("food2"),iTween.Hash("x",0.004151344f, "y",1.99f,"time",3.0f,"islocal",true,"easetype",iTween.EaseType.linear, "oncomplete","stop","oncompletetarget",gameObject));
			}
		}
		if (gameObject.name == "eatingcollider3") {
			Debug.Log ("out Colliding");
			if (other.gameObject.name == "food3") {
				Debug.Log ("in Colliding");
				PlaneClean.taskParticle();
				other.gameObject.GetComponent<tk2dSprite>().SortingOrder = 7;
				food = other.gameObject.name;
				Destroy(other.GetComponent<FBE>());
				iTween.Stop(other.gameObject);
				Destroy(other.GetComponent<PlaneCleanDrag>());
				Destroy(other.GetComponent<BoxCollider>());
				other.gameObject.transform.localPosition =  new Vector2( 0.06048059f, 1.487679f);
				iTween.ScaleTo(GameObject.Find("food3"),iTween.Hash("x",0.4602802f,"y",0.4602802f,"time",0.1f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete",string.Empty,"oncompletetarget",gameObject));
				GameObject.Find("person3").GetComponent<tk2dSpriteAnimator>().Play("char3_ani");
				GameObject.Find("food3").GetComponent<tk2dSpriteAnimator>().Play("food3_ani");
				GameObject.Find("person3").GetComponent<tk2dSpriteAnimator>().Resume();
				GameObject.Find("food3").GetComponent<tk2dSpriteAnimator>().Resume();
				iTween.MoveTo (GameObject.Find("food3"),iTween.Hash("x",0.06048059f, "y",2.0f,"time",3.0f,"islocal",true,"easetype",iTween.EaseType.linear, "oncomplete","stop","oncompletetarget",gameObject));

			}
		}
		if (gameObject.name == "eatingcollider4") {
			Debug.Log ("out Colliding");
			if (other.gameObject.name == "food4") {
				Debug.Log ("in Colliding");
				PlaneClean.taskParticle();
				other.gameObject.GetComponent<tk2dSprite>().SortingOrder = 7;
				food = other.gameObject.name;
				Destroy(other.GetComponent<FBE>());
				iTween.Stop(other.gameObject);
				Destroy(other.GetComponent<PlaneCleanDrag>());
				Destroy(other.GetComponent<BoxCollider>());
				// Food4 gets no food animation and no rise tween, so Invoke supplies the call to
				// stop() after 2 seconds.
				other.gameObject.transform.localPosition =  new Vector2( -2.38f, 1.926821f);
				GameObject.Find("person4").GetComponent<tk2dSpriteAnimator>().Play("char4_ani");
				GameObject.Find("person4").GetComponent<tk2dSpriteAnimator>().Resume();
				Invoke("stop",2.0f);
			}
		}
	

	
	}
	/// <summary>
	/// Destroy takes effect at the end of the frame, so the next two Find calls still locate the
	/// food object. The per-food branches then stop the matching person animator.
	/// </summary>
	void stop(){
		PlaneClean.c++;
		Destroy(GameObject.Find(food));
		Destroy(GameObject.Find(food).GetComponent<PlaneCleanDrag>());
		Destroy(GameObject.Find(food).GetComponent<BoxCollider>());
		if (food == "food1") {
			GameObject.Find("person1").GetComponent<tk2dSpriteAnimator>().Stop();
			GameObject.Find("food1").GetComponent<tk2dSpriteAnimator> ().Stop ();
			
		}
		if (food == "food2") {
			GameObject.Find("person2").GetComponent<tk2dSpriteAnimator>().Stop();
			GameObject.Find("food2").GetComponent<tk2dSpriteAnimator> ().Stop ();
		}
		if (food == "food3") {
			GameObject.Find("person3").GetComponent<tk2dSpriteAnimator>().Stop();
			GameObject.Find("food3").GetComponent<tk2dSpriteAnimator> ().Stop ();
		}
		if (food == "food4") {
			GameObject.Find("person4").GetComponent<tk2dSpriteAnimator>().Stop();
			// Its oncomplete targets this collider, but food4 is destroyed at the end of this frame
			// and its tween with it, so stop() does not run again and food4 counts once.
			iTween.MoveTo (GameObject.Find("food4"),iTween.Hash("x",-2.393386f, "y",1.190577f,"time",3.0f,"islocal",true,"easetype",iTween.EaseType.linear, "oncomplete","stop","oncompletetarget",gameObject));
		}
	}
	void OnTriggerExit(Collider other)
	{
		
	}
	/// <summary>
	/// Used as the oncomplete of the dustbin drop tween to make the dustbinclose sprite opaque
	/// again. closeDustbinColorOff hides it when an item arrives.
	/// </summary>
	void closeDustbinColorOn(){
		
		GameObject.Find("dustbinclose").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
	}
	void closeDustbinColorOff(){
	
		GameObject.Find("dustbinclose").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
	}
	/// <summary>
	/// Fires once when an overlap begins, unlike OnTriggerStay, so each arriving item is handled a
	/// single time.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{ 
		Debug.Log(gameObject.transform.name);
		if (gameObject.name == "dustcollider") {
			Debug.Log ("inside dustbin");
			if (other.gameObject.tag == "dbitem") {
				PlaneClean.taskParticle();
				PlaneClean.c++;	
				closeDustbinColorOff();
				GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
				// The drag, collider and ScaleBtnEffect are removed and the item's tweens stopped,
				// so it can't be moved or caught again.
				Destroy(other.GetComponent<PlaneCleanDrag>());
				Destroy(other.GetComponent<BoxCollider>());
				Destroy(other.gameObject.GetComponent<ScaleBtnEffect>());
				iTween.Stop(other.gameObject);
				other.gameObject.GetComponent<tk2dSprite>().SortingOrder = 1;
				other.gameObject.transform.localPosition = new Vector2( 4.045213f, -0.81f);
				// Both Random.Range calls have equal bounds, so the target is always (4.045213,
				// -2.27). The item falls for 1.2 seconds, then closeDustbinColorOn runs on this
				// collider.
				iTween.MoveTo(other.gameObject, iTween.Hash("x", Random.Range( 4.045213f, 4.045213f), "y",Random.Range( -2.27f, -2.27f), "time", 1.2f,"easetype",iTween.EaseType.linear,"oncomplete","closeDustbinColorOn","oncompletetarget",gameObject));
				other.gameObject.transform.parent = GameObject.Find("dustbinclose").transform;
			}
		}
		if (gameObject.name == "basketcollider") {
			Debug.Log ("oute basket");
			if (other.gameObject.tag == "bitem") {
				PlaneClean.taskParticle();		
				PlaneClean.c++;
	
				Debug.Log ("inside basket");
					GameObject.Find("Arrow2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
					Destroy(other.GetComponent<PlaneCleanDrag>());
					Destroy(other.GetComponent<BoxCollider>());
				  	Destroy(other.gameObject.GetComponent<ScaleBtnEffect>());
					iTween.Stop(other.gameObject);
					other.gameObject.transform.localPosition = new Vector2( -3.101222f, -1.766647f);
					other.gameObject.transform.localScale = new Vector3(0.9f,0.9f,0.0f);
					other.gameObject.GetComponent<tk2dSprite>().SortingOrder = 1;
					// Only x varies, picked between -3.975929 and -2.66, so basket items land
					// spread across the width at one height.
					iTween.MoveTo(other.gameObject, iTween.Hash("x", Random.Range( -3.975929f, -2.66f), "y",Random.Range( -2.419092f, -2.419092f), "time", 1.2f,"easetype",iTween.EaseType.linear));
					other.gameObject.transform.parent = GameObject.Find("basket").transform;
			}

		}
	}
	void Update () {
		
	}
}
