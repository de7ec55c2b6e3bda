/*
 * Drives the main menu screen. Start makes sure the background sound is playing, then
 * objects_ComeInside springs the title and buttons into place and loops the planes and clouds with
 * iTween. The buttons become usable only when the ratebtn move completes, through its oncomplete
 * callback to start_Animation. The play and rate taps load build scene 1 or call
 * TsAdsManager.RateUs.
 */
using UnityEngine;
using System;

public class MainMenu : MonoBehaviour
{

	/// <summary>
	/// Cloud loop duration in seconds, read when the cloud tweens are created.
	/// </summary>
	public static float t;
	// Use this for initialization
	void Start ()
	{
		t=0;
		// The int overload excludes the max, so t is 1–5. It must be set before objects_ComeInside
		// reads it.
		t=UnityEngine.Random.Range(1,6);
		
		if(!GameObject.Find("bgsound").GetComponent<AudioSource>().isPlaying)
		{
			GameObject.Find("bgsound").GetComponent<AudioSource>().Play();
		}
		Screen.fullScreen=false;
		
		objects_ComeInside();
		
		
	}
	
	
	//Controlling the objects
	void objects_ComeInside()
	{
		print ("objects_ComeInside");
		
		
		iTween.RotateTo(GameObject.Find("hammer"),iTween.Hash("z",13.14f,"time",0.5f,"easetype",iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong));
		iTween.MoveTo(GameObject.Find("title"),iTween.Hash("x",2.334399f,"y",0.4709031f,"time",1f,"easetype",iTween.EaseType.spring));
		iTween.MoveTo(GameObject.Find("playbtn"),iTween.Hash("x",0.1613066f,"y",-1.36959f,"time",1f,"easetype",iTween.EaseType.spring));
		// After this one-second move, iTween calls start_Animation on this object, so the buttons
		// stay inert until the intro ends.
		iTween.MoveTo(GameObject.Find("ratebtn"),iTween.Hash("x",0.1146187f,"y",-2.676854f,"time",1f,"easetype",iTween.EaseType.spring,"oncomplete","start_Animation","oncompletetarget",this.gameObject));
		iTween.MoveTo(GameObject.Find("plane1"),iTween.Hash("x",-5.75f,"y",1.595463f,"time",5f,"easetype",iTween.EaseType.linear,"loopType",iTween.LoopType.loop));
		iTween.MoveTo(GameObject.Find("plane2"),iTween.Hash("x",5.77f,"y",0.0260185f,"time",8f,"easetype",iTween.EaseType.linear,"loopType",iTween.LoopType.loop));
		iTween.MoveTo(GameObject.Find("plane3"),iTween.Hash("x",6f,"y",1.941448f,"time",8f,"easetype",iTween.EaseType.linear,"loopType",iTween.LoopType.loop));
		for(int i=1; i<=4;i++)
		    {
			// All four clouds share the same target and duration t.
			iTween.MoveTo(GameObject.Find("cloud"+i),iTween.Hash("x",6.01f,"y",1.661489f,"time",t,"easetype",iTween.EaseType.linear,"loopType",iTween.LoopType.loop));
			}
		
		}
	
	//To which function call after animation
	void start_Animation()
	{
		//Adding the ButtonEffect Scrip Temps
		GameObject.Find("playbtn").AddComponent<ButtonEffect>();
		GameObject.Find("ratebtn").AddComponent<ButtonEffect>();
		
		// Tapping works only from here on.
		GameObject.Find("playbtn").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("ratebtn").GetComponent<tk2dButton>().enabled=true;
		
		iTween.RotateTo(GameObject.Find("ratebtn"),iTween.Hash("z",1080f,"time",5f,"delay",0.1f,"easetype",iTween.EaseType.easeOutElastic,"loopType",iTween.LoopType.loop));
		iTween.ScaleTo(GameObject.Find("playbtn"),iTween.Hash("x",1f,"y",1f,"time",5f,"easetype",iTween.EaseType.easeOutElastic,"loopType",iTween.LoopType.loop));
		iTween.ScaleTo(GameObject.Find("title"),iTween.Hash("x",1f,"y",1.06f,"time",1f,"delay",1f,"easetype",iTween.EaseType.easeInOutElastic,"loopType",iTween.LoopType.pingPong));
	}
	
	void tab_OnPlay()
	{
		//when play button is tab 
		
		print ("tab_OnPlay");
		// Loads the scene at build index 1.
		Application.LoadLevel(1);
	}
	
	void tab_OnRate()
	{
		Debug.Log("tab_Onrate");
		TsAdsManager.RateUs(); 
		
	}

	// Update is called once per frame
	void Update ()
	{
		// Rerolled every frame to 15–24, but cloud tweens already created keep the time they were
		// given.
		t = UnityEngine.Random.Range(15,25);
		Screen.orientation = ScreenOrientation.LandscapeLeft;	
    
	}
}
