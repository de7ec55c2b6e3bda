/*
 * Lets the player drag a sprite with the mouse, return it to its starting local position on
 * release, and, for glasses and pillow items, detect when it is held over a matching target
 * sprite. OnMouseDown stores the grab offset, pauses the item's iTween motion, shows Arrow sprites
 * or the target and raises the sorting order; OnMouseDrag moves the item and tests placement;
 * OnMouseUp undoes those visual changes. A successful placement advances the static PlaneClean.c,
 * which all items share, and stage changes fire at 18 and 23. Three events let other scripts react
 * to press, drag and release.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class PlaneCleanDrag : MonoBehaviour {

	Vector3 screenPoint;
	/// <summary>
	/// World-space gap between the sprite and the cursor at press time, added back on each drag
	/// frame so the sprite keeps that gap instead of jumping its centre to the cursor.
	/// </summary>
	Vector3 offset;
    /// <summary>
    /// Captured once in Start and restored on every release, so a dragged item always springs back
    /// here unless it was placed.
    /// </summary>
    public Vector3 my_position;
    /// <summary>
    /// Name of the target sprite that colorOn made half visible, kept so OnMouseUp can hide that
    /// same sprite again.
    /// </summary>
    public string glassescolor;
	
	void Start()
	{

        my_position = this.transform.localPosition;
	}

    /// <summary>
    /// Succeeds only when the first object's x and y are both strictly within 0.2 of the second's:
    /// with the target at (1, 1), (1.15, 0.9) passes, while (1.2, 1) fails because 1.2 &lt; 1.2 is
    /// false.
    /// </summary>
    void place_sprites(string first_object, string second_object)
    {
        if (GameObject.Find(first_object).transform.position.x > GameObject.Find(second_object).transform.position.x - 0.2f)
        {

            if (GameObject.Find(first_object).transform.position.y > GameObject.Find(second_object).transform.position.y - 0.2f)
            {

                if (GameObject.Find(first_object).transform.position.x < GameObject.Find(second_object).transform.position.x + 0.2f)
                {

                    if (GameObject.Find(first_object).transform.position.y < GameObject.Find(second_object).transform.position.y + 0.2f)
                    {
                        // Removing this component and the collider stops the item from being
                        // grabbed again after placement.
                        Destroy(GameObject.Find(first_object).GetComponent<PlaneCleanDrag>());
                        Destroy(GameObject.Find(first_object).GetComponent<BoxCollider>());
                        GameObject.Find(first_object).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
                        GameObject.Find(second_object).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                        // Counts placements across every item. At 18 the extra increment makes it
                        // 19, so four more placements (20, 21, 22, 23) are needed to reach the
                        // final branch.
                        PlaneClean.c++;
                        if (PlaneClean.c == 18)
                        {
                            PlaneClean.taskParticle();
                            Debug.Log("Glassess Complete");
                            GameObject.Find("GlassesBox").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
                            GameObject.Find("PlaneClean").GetComponent<PlaneClean>().comePillowBox();

                            PlaneClean.c++;
                        }
                        
                        // Cannot fire in the same call as the 18 branch, because c is already 19
                        // there; the increment inside moves c to 24, so later placements do not
                        // repeat this branch.
                        if (PlaneClean.c == 23)
                        {
                            Debug.Log("end");
                            PlaneClean.taskCompleteParticle();
                            
                            PlaneClean.c++;
                            GameObject.Find("PillowBox").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
                            // For blink1 to blink4, the BlinkEffect is removed and tweens stopped
                            // before the colour is set, so the sprites stay fully opaque.
                            for (int i = 1; i <= 4; i++)
                            {
                                Destroy(GameObject.Find("blink"+i).GetComponent<BlinkEffect>());
                                iTween.Stop(GameObject.Find("blink" + i));
                                GameObject.Find("blink"+i).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                                
                            }
							// All three buttons slide to the same x after a one second delay; only
							// the retrybtn tween calls onFinaButton, on this object, when it
							// finishes.
							iTween.MoveTo(GameObject.Find("homebtn"),iTween.Hash("x",-4.014926f,"y",1.059257f,"time",0.5f,"delay",1.0f,"easetype",iTween.EaseType.easeInOutQuart));
							iTween.MoveTo(GameObject.Find("ratebtn"),iTween.Hash("x",-4.014926f,"y",-0.24f,"time",0.5f,"delay",1.0f,"easetype",iTween.EaseType.easeInOutQuart));
							iTween.MoveTo(GameObject.Find("retrybtn"),iTween.Hash("x",-4.014926f,"y",-1.57f,"time",0.5f,"delay",1.0f,"easetype",iTween.EaseType.easeInOutQuart,"oncomplete","onFinaButton","oncompletetarget",gameObject));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The target is shown at half opacity while its item is held; OnMouseUp sets its alpha back to
    /// 0.
    /// </summary>
    void colorOn(string first_object, string second_object)
    {
        glassescolor = second_object;
        GameObject.Find(glassescolor).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0.5f);
    }
	void OnMouseDown()
	{
        // screenPoint.z is passed as the depth for ScreenToWorldPoint here and in OnMouseDrag, so
        // both conversions use the same depth.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

        if (gameObject.transform.tag == "dbitem")
        {
            iTween.Pause(gameObject);
            GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 100;
        }
        if (gameObject.transform.tag == "bitem")
        {
            iTween.Pause(gameObject);
            GameObject.Find("Arrow2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 100;
        }
        if (gameObject.transform.tag == "food")
        {
            iTween.Pause(gameObject);
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 100;
        }
        // The target is the object with the same name plus "a", for example "cup" pairs with
        // "cupa".
        if (gameObject.transform.tag == "glasses" || gameObject.transform.tag == "pillow")
        {
            iTween.Pause(gameObject);
            colorOn(gameObject.transform.name,gameObject.transform.name+"a");
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 100;
        }
        // The wiper depends on PlaneClean.counter: at 1 it shows Arrow3 to Arrow6, at 2 it turns
        // 180 degrees while held, and OnMouseUp reverses both.
        if (gameObject.transform.name == "wiper")
        {
            if (PlaneClean.counter == 1)
            {

                for (int i = 3; i <= 6; i++)
                {
                    GameObject.Find("Arrow" + i).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
                }


            }
            if (PlaneClean.counter == 2)
            {
                gameObject.transform.localRotation = Quaternion.Euler(0, 0, 180);
            }
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 100;

        }

        if (ActionDownEvent != null)
            ActionDownEvent();
	}

	void OnMouseDrag()
	{
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // Depth is forced to 0 so the dragged sprite stays on the same plane.
        gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0.0f);
        // Placement is tested on every drag frame, so glasses and pillows can be placed while
        // still held.
        if (gameObject.transform.tag == "glasses" || gameObject.transform.tag == "pillow")
        {
            place_sprites(gameObject.transform.name, gameObject.transform.name+"a");
        }
        if (ActionMoveEvent != null)
            ActionMoveEvent();

		
	}

	void OnMouseUp()
	{
        Cursor.visible = true;
        // Runs before the glasses test below, so that test uses the restored home position, not
        // the drop point.
        gameObject.transform.localPosition = my_position;
        if (gameObject.transform.tag == "glasses")
        {
            place_sprites(gameObject.transform.name, gameObject.transform.name+"a");
        }

        if (gameObject.transform.tag == "dbitem")
        {
            iTween.Resume(gameObject);
            GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 1;
        }
        if (gameObject.transform.tag == "bitem")
        {
            iTween.Resume(gameObject);
            GameObject.Find("Arrow2").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 1;
        }
        if (gameObject.transform.tag == "food")
        {
            iTween.Resume(gameObject);
            // Food, glasses and pillows return to sorting order 7; the other tagged items and the
            // wiper return to 1.
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 7;
        }

        if (gameObject.transform.tag == "glasses" || gameObject.transform.tag == "pillow")
        {
            iTween.Resume(gameObject);
            GameObject.Find(glassescolor).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 7;
        }
        if (gameObject.transform.name == "wiper")
        {
            if (PlaneClean.counter == 1)
            {

                for (int i = 3; i <= 6; i++)
                {
                    GameObject.Find("Arrow" + i).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
                }


            }
            if (PlaneClean.counter == 2)
            {
                gameObject.transform.localRotation = Quaternion.Euler(0, 0, 0);
            }
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 1;

        }
        if (ActionUpEvent != null)
            ActionUpEvent();

	}

	/// <summary>
	/// Raised last in each mouse handler, after the built-in handling; a null check runs first, so
	/// having no subscribers is allowed.
	/// </summary>
	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;



}
