/*
 * Drag-and-drop for sprites with a BoxCollider. OnMouseDown stores the offset from the pointer,
 * OnMouseDrag keeps the object under the pointer at z 0, and OnMouseUp returns it to the local
 * position captured in Start. Objects named "cloth" and "hammer", and those tagged "patch", get
 * extra behavior: the hammer snaps into a target rectangle, and a patch snaps onto the object
 * named after it plus "d". Each handler raises its event after its own work, and OnMouseUp relies
 * on colorOn having set patchcolor during OnMouseDown.
 */
using System;
using UnityEngine;

[RequireComponent(typeof (BoxCollider))]
public class Drag : MonoBehaviour
{
	
	#region EventHandler
	
	public event Action ActionDownEvent;		
	public event Action ActionMoveEvent;		 
	public event Action ActionUpEvent;		

	#endregion
	
	private Vector3 screenPoint;
	private Vector3 offset;
	/// <summary>
	/// Local position captured in Start that every OnMouseUp snaps back to.
	/// </summary>
	public Vector3 my_position;
	public string patchcolor;

	// Use this for initialization
	void Start ()
	{
		my_position = transform.localPosition;
	}



	/// <summary>
	/// Checks that the first object lies strictly within 0.2 units of the second on both axes. For
	/// example, with the second at (1, 1), a first at (1.15, 0.9) matches, while (1.2, 1) does not.
	/// </summary>
	void place_sprites(string first_object,string second_object,string third_object)
	{

		if(GameObject.Find(first_object).transform.position.x>GameObject.Find(second_object).transform.position.x-0.2f){
			if(GameObject.Find(first_object).transform.position.y>GameObject.Find(second_object).transform.position.y-0.2f){
				if(GameObject.Find(first_object).transform.position.x<GameObject.Find(second_object).transform.position.x+0.2f){			
					if (GameObject.Find(first_object).transform.position.y < GameObject.Find(second_object).transform.position.y + 0.2f) {
						Destroy(GameObject.Find(first_object).GetComponent<Drag>());
						Destroy(GameObject.Find(first_object).GetComponent<PBE>());
						// Removing Drag, PBE and the collider fixes the placed patch so it can no
						// longer be dragged.
						Destroy(GameObject.Find(first_object).GetComponent<BoxCollider>());
						GameObject.Find(first_object).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
						GameObject.Find(second_object).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
						GameObject.Find(third_object).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
						gameObject.GetComponent<tk2dSprite> ().SortingOrder = gameObject.GetComponent<tk2dSprite> ().SortingOrder - 50;
						AirportRepair.patchcount++;
	
						if (AirportRepair.patchcount == 4) {
							GameObject.Find("PatchBox").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
							Debug.Log ("Patch Complete");
							AirportRepair.taskCompleteParticle();
							GameObject.Find("AirportRepair").GetComponent<AirportRepair>().downArrow(-3.918429f,1.198650f);
							GameObject.Find("scannerbtn").GetComponent<tk2dButton>().enabled = true;
							iTween.ScaleTo(GameObject.Find("scannerbtn"),iTween.Hash("x",0.53f,"y",0.53f,"time",0.5f,"easetype", iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.loop));

							// Raising the count to 5 keeps the completion branch from running
							// again on a later placement.
							AirportRepair.patchcount++;
						}else{
							AirportRepair.taskParticle();
						}
					}
				}
			}
		}
	}
	void colorOn(string first_object,string second_object,string third_object){
		// Remembered so OnMouseUp can hide this same highlight sprite again.
		patchcolor = third_object;
		GameObject.Find(third_object).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0.5f);
	}
	void OnMouseDown()
	{

		// The offset keeps the grab point fixed under the pointer instead of jumping the object's
		// origin to it.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

		if(transform.name == "cloth"){
			GameObject.Find("cloth").GetComponent<tk2dSprite>().SortingOrder = 99;
			GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
			for(int i=1; i<=4; i++){
				GameObject.Find("Arrow"+i).GetComponent<tk2dSprite>().SortingOrder = 98;
			}

		}
		if (transform.name == "hammer") {
			GameObject.Find("AirportRepair").GetComponent<AirportRepair>().downArrow(2.922878f,-1.832896f);
			transform.localRotation = Quaternion.Euler(0, 0, -48.75f);
		}
		if (tag == "patch") {
			transform.localScale = new Vector3(1, 1, 0);
			gameObject.GetComponent<tk2dSprite> ().SortingOrder = 60;

			// The pulse tween is paused while the patch is held, and OnMouseUp resumes it.
			iTween.Pause(gameObject);
			colorOn(transform.name,transform.name+"d",transform.name+"c");
		}
		if (ActionDownEvent != null)
			ActionDownEvent();
	}
	
	void OnMouseDrag()
	{
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		gameObject.transform.position = new Vector3(curPosition.x , curPosition.y ,0 );

		if (transform.name == "hammer") {	
					// Snaps only when x is in (-1.91, 3.95), y is in (-3.12, -0.87) and hflag is
					// set. Clearing hflag and destroying this Drag keeps the snap from repeating,
					// and with the Drag gone OnMouseUp no longer pulls the hammer back.
					if(gameObject.transform.position.x>-1.910f){
						if(gameObject.transform.position.y>-3.12f){
							if(gameObject.transform.position.x<3.950f){
								if (gameObject.transform.position.y < -0.87f && AirportRepair.hflag == true) {
									
									Debug.Log ("Yes in Rect For hammer");
									gameObject.transform.localPosition = new Vector2 (3.748975f, -2.594802f);
									GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 0);
									GameObject.Find("AirportRepair").GetComponent<AirportRepair>().rotate_Hammer();
									Destroy(gameObject.GetComponent<Drag>());
									Destroy(gameObject.GetComponent<BoxCollider>());
									AirportRepair.hflag = false;
								}
							}
						}
					}
		
				}
		if (transform.tag == "patch") {
			
			place_sprites (transform.name, transform.name + "d", transform.name + "c");
		}

		
		if (ActionMoveEvent != null)
			ActionMoveEvent();
	}
	
	void OnMouseUp()
	{

			Cursor.visible = true;

		// Any drag that hasn't destroyed this component ends back at the start position.
		gameObject.transform.localPosition = my_position;

		if(transform.name == "cloth"){
			GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color (1, 1, 1, 1);
			for(int i=1; i<=4; i++){
				GameObject.Find("Arrow"+i).GetComponent<tk2dSprite>().SortingOrder = -5;
			}
			
		}

		if (transform.name == "hammer") {
			GameObject.Find("AirportRepair").GetComponent<AirportRepair>().downArrow(-3.884488f,-1.961047f);
			transform.localRotation = Quaternion.Euler(0, 0, 0f);
		}

		if (transform.tag == "patch") {
			GameObject.Find (patchcolor).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
			gameObject.GetComponent<tk2dSprite> ().SortingOrder = 10;
			iTween.Resume(gameObject);
		}

		if (ActionUpEvent != null)
			ActionUpEvent();
	}
}
