/*
 * Lets the player drag a "hammer" or "cloth" object with the mouse and turns drops into repair
 * steps on the MachineRepair scene object. OnMouseDown records the grab offset and places the
 * guide arrow through MachineRepair.downArrow. OnMouseDrag moves the object in the XY plane and
 * checks fixed world rectangles, each gated by a static MachineRepair flag (hflag, hflag1, cloth).
 * A finished step clears its flag and destroys this script and its BoxCollider, so that step
 * cannot run twice. OnMouseUp returns the object to its start pose. Each handler raises its
 * matching event last.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class MachineRepairDrag : MonoBehaviour
{
  
   
	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;
	private Vector3 screenPoint;
	private Vector3 offset;
	
	/// <summary>
	/// Filled in Start from the local position and restored in OnMouseUp.
	/// </summary>
	public Vector3 my_position;
	public string patchcolor;

	void Start(){
		my_position=transform.localPosition;

		}
	
	
	void OnMouseDown()
	{
		
		// Keeps the grab point relative to the object, so it does not jump to the cursor when
		// picked up.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,screenPoint.z));
		
		if(transform.name == "hammer")
		{
			// At counter 1–2 the hammer is tilted and the arrow points one way; at 3–4 the arrow
			// moves elsewhere. Other counter values leave the arrow and rotation unchanged.
			if(MachineRepair.counter >=1 && MachineRepair.counter <=2)
			{
				GameObject.Find("MachineRepair").GetComponent<MachineRepair>().downArrow(-1.596767f,0.2814617f);
				gameObject.transform.localRotation = Quaternion.Euler(0,0,73.56f);}
			if(MachineRepair.counter >=3 && MachineRepair.counter <=4)
			{
				GameObject.Find("MachineRepair").GetComponent<MachineRepair>().downArrow(1.60065f,-0.2624972f);}
		}
		
		if(transform.name == "cloth")
		{
			GameObject.Find("MachineRepair").GetComponent<MachineRepair>().downArrow(0.09921241f,0.2108142f);
		}
		
		if (ActionDownEvent != null) 
		{
			ActionDownEvent();
		}
	}
	
	void OnMouseDrag()
	{	
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);		
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		
		// Z is forced to 0 so the dragged object stays in the 2D plane.
		gameObject.transform.position = new Vector3(curPosition.x,curPosition.y,0);
		if(transform.name == "hammer"){
			
			//Control Hammer For open Machine Door
			
			if(gameObject.transform.position.x>-3.17f&&gameObject.transform.position.y>-1.67f&&gameObject.transform.position.x<-0.88f&&gameObject.transform.position.y<1.68f&&MachineRepair.hflag){
				// Door rectangle: x between -3.17 and -0.88, y between -1.67 and 1.68, and only
				// while hflag is set. A hammer at (-2, 0) qualifies.
				print ("Yes in Rect For hammer door");
				// The script and collider are removed, so the hammer cannot be dragged again after
				// this step.
				Destroy(gameObject.GetComponent<MachineRepairDrag>());
				Destroy(gameObject.GetComponent<BoxCollider>());
				MachineRepair.hflag=false;
				
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
				
				gameObject.transform.localPosition=new Vector2(-2.644074f,-1.041658f);
				gameObject.transform.localRotation = Quaternion.Euler(0,0,91.42f);
				GameObject.Find("MachineRepair").GetComponent<MachineRepair>().rotate_Hammer();
			}
			
		}
		
		//Control Hammr for damage machine 
		
		
			if(transform.name == "hammer"){
			
			// Damage rectangle: x between 0.62 and 3.05, y between -2.1 and 0.96, gated by hflag1.
			if(gameObject.transform.position.x>0.62f&&gameObject.transform.position.y>-2.1f&&gameObject.transform.position.x<3.05f&&gameObject.transform.position.y<0.96f&&MachineRepair.hflag1){
				
				Destroy(gameObject.GetComponent<MachineRepairDrag>());
				Destroy(gameObject.GetComponent<BoxCollider>());
				
				MachineRepair.hflag1=false;
				print ("Yes in Rect For hammer damage");
				
				// cc picks the hammer's rest pose: 2 and 3 differ only in y. For any other cc
				// value the hammer stays where it was dropped, but the arrow is still hidden and
				// rotate_Hammer still runs.
				if(MachineRepair.cc==2)
				{gameObject.transform.localPosition=new Vector2(2.225504f,-1.370669f);
				gameObject.transform.localRotation = Quaternion.Euler(0,0,-52.97f);
				gameObject.transform.localScale=new Vector2(0.5345704f ,0.5345704f);}
				
				if(MachineRepair.cc==3)
				{gameObject.transform.localPosition=new Vector2(2.225504f,-2f);
				gameObject.transform.localRotation = Quaternion.Euler(0,0,-52.97f);
				gameObject.transform.localScale=new Vector2(0.5345704f,0.5345704f);
				
			}
			
			GameObject.Find("Arrow").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
			GameObject.Find("MachineRepair").GetComponent<MachineRepair>().rotate_Hammer();
			}
		}
		
		//For clean doors dust
			if(transform.name == "cloth")
			{
			
			// Cloth rectangle: x between -1.04 and 1.23, y between -0.97 and 1.27, while cloth is
			// set.
			if(gameObject.transform.position.x>-1.04f&&gameObject.transform.position.y>-0.97f&&gameObject.transform.position.x<1.23f&&gameObject.transform.position.y<1.27f&&MachineRepair.cloth){
				print ("Yes in Rect For cloth ");
						
				GameObject.Find("Arrow").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
		
				if(!GetComponent<AudioSource>().isPlaying)
				{
					GetComponent<AudioSource>().Play();
				}
				
				
				// Each drag frame inside the rectangle lowers the dust alpha by 0.005. Starting
				// from an alpha of 1, about 200 frames of rubbing clear it.
				if(GameObject.Find("dust").GetComponent<tk2dSprite>().color.a>0) 
				{
					print ("Agian  in Rect For cloth ");
				GameObject.Find("dust").GetComponent<tk2dSprite>().color=new Color(1,1,1,GameObject.Find("dust").GetComponent<tk2dSprite>().color.a-0.005f);
				}
				else
				{
					// Alpha has reached 0 or below: the sound stops, the cloth is moved out, the
					// flag is cleared and dragging ends.
					GameObject.Find("cloth").GetComponent<AudioSource>().Stop();
					
						print ("Now Completly dust clean");
					    GameObject.Find("Arrow").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
				 GameObject.Find("MachineRepair").GetComponent<MachineRepair>().move_clothOutside();
				 MachineRepair.cloth=false;
				 Destroy(gameObject.GetComponent<MachineRepairDrag>());
				Destroy(gameObject.GetComponent<BoxCollider>());
				
				if(GetComponent<AudioSource>().isPlaying)
				{
					GetComponent<AudioSource>().Stop();
				}
				}
			}
			else
			{
			// Leaving the rectangle stops the rubbing sound, so it plays only while the cloth is
			// over the dust.
			if(GetComponent<AudioSource>().isPlaying)
				{
					GetComponent<AudioSource>().Stop();
				}
			}
		}
		
		if (ActionMoveEvent != null) 
		{
			ActionMoveEvent();
		}
	}
	void OnMouseUp()
	{
		
		
		//Back to original postion after mouse up
		Cursor.visible=true;
		// Snaps back to the pose saved in Start.
		gameObject.transform.localPosition=my_position;
		
		if(transform.name == "hammer")
		{
		GameObject.Find("MachineRepair").GetComponent<MachineRepair>().downArrow(-3.884488f,-1.961047f);
		gameObject.transform.localRotation = Quaternion.Euler(0,0,-39.8f);
		}
		
		if(transform.name == "cloth")
		{
		GameObject.Find("MachineRepair").GetComponent<MachineRepair>().downArrow(-3.884488f,-1.961047f);
		// For the cloth, the arrow is shown again, undoing the hiding done during the drag.
		GameObject.Find("Arrow").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
		}
		
		if (ActionUpEvent != null) 
		{
			ActionUpEvent();
		}
	}
	
}
