using UnityEngine;

/// <summary>
/// Machine repair level: the hammer stages (two hits on the door, two on the damage), then the
/// cloth on the dust.
/// </summary>
public class MachineRepair : MonoBehaviour {
	public static int counter;
	public static int cc;
	public static bool hflag;
	public static bool hflag1;
	public static bool cloth;
	Vector3 hammerHome;

	void Start () {
		counter = 1;
		cc = 2;
		hflag = true;
		hflag1 = false;
		cloth = false;
		hammerHome = GameObject.Find("hammer").transform.localPosition;
	}

	/// <summary>
	/// Puts the guide arrow at local (x, y), bobbing there again.
	/// </summary>
	public void downArrow (float x,float y) {
		GameObject arrow = GameObject.Find("Arrow");
		iTween.Stop(arrow);
		arrow.transform.localPosition = new Vector2(x,y);
		Destroy(arrow.GetComponent<DownArrowEffect>());
		arrow.AddComponent<DownArrowEffect>();
	}

	/// <summary>
	/// The placed hammer strikes down; hammer_Struck brings it back and opens the next stage.
	/// </summary>
	public void rotate_Hammer () {
		GameObject hammer = GameObject.Find("hammer");
		iTween.RotateTo(hammer,iTween.Hash("z",hammer.transform.localRotation.eulerAngles.z-30f,"time",0.1f,"easetype",iTween.EaseType.linear,"oncomplete","hammer_Struck","oncompletetarget",gameObject));
	}

	void hammer_Struck () {
		GameObject hammer = GameObject.Find("hammer");
		hammer.transform.Rotate(new Vector3(0,0,30f));
		counter++;
		if(counter==2){
			hflag=true;
		}
		if(counter==3){
			GameObject.Find("door").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
			hflag1=true;
			cc=2;
		}
		if(counter==4){
			hflag1=true;
			cc=3;
		}
		if(counter==5){
			GameObject.Find("damage").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
			cloth=true;
		}
		if(counter<=4){
			hammer.transform.localPosition=hammerHome;
			hammer.transform.localRotation=Quaternion.Euler(0,0,-39.8f);
			hammer.AddComponent<MachineRepairDrag>();
		}
	}

	public void move_clothOutside () {
		iTween.MoveTo(GameObject.Find("cloth"),iTween.Hash("x",7f,"time",1f,"easetype",iTween.EaseType.linear));
	}
}
