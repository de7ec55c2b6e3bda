/*
 * Holds one lazily created GameManager whose public fields act as shared state across the game's
 * scripts. It is a plain class rather than a MonoBehaviour, so its values live in a static field
 * and don't depend on any scene object.
 */
using UnityEngine;

public class GameManager { 

	/// <summary>
	/// The private constructor makes Instance the only way to obtain the object.
	/// </summary>
	private GameManager () {
	}
	private static GameManager instance;
	
	/// <summary>
	/// The first read creates the instance; every later read returns that same object.
	/// </summary>
	public static GameManager Instance {
		get {
			if (instance == null) {
				instance = new GameManager();
			}
			return instance;
		}
	}
	
	//PopUp
	public bool b_FirstTimeGame = false;
	public bool b_IsFirstTime = false;
	public bool b_ratingDialogShown = false;
	/// <summary>
	/// Starts as an empty string until some script assigns a dialog object name.
	/// </summary>
	public string s_DialogObjectName=string.Empty;

	//For Car Wash
	public int i_TruckNo=1;
	public int i_TruckColorNo=3;
	public bool b_OneDirtDone = false;
	public bool b_TwoDirtDone = false;
	public bool b_ThreeDirtDone = false;
	public bool b_FourDirtDone = false;
	public bool b_FiveDirtDone = false;
	public bool b_SixDirtDone = false;
	public bool b_DirstCompleted = false;
	public Vector3 v_LastPosition = Vector3.zero;
	public Vector3 v_CurrentPosition = Vector3.zero;

	//For TyreAdjustment
	public int i_SelectedCar=1;
	public int i_SelectedColor=1;
	public int i_SelectedTyre=1;
	public bool b_SecondTyreDone = false;
	public bool b_ThirdTyreDone = false;
	public bool b_FirstTyreDone = false;
	public bool b_AllTyreDone = false;


	//For Car_Wash_with_Soap
	public bool b_SoapFirstPos = true;
	public bool b_SoapCompleted = false;
	public bool b_SoapUpdateStopper = false;
	public bool b_WaterShowerDone = false;
	public bool b_WaterShowerFirst = true;
	public bool b_WaterCompleted = false;

	public bool b_TowelDone = false;
	public bool b_TowelCompleted = false;

	public bool b_ShinerDone = false;
	public bool b_ShinerCompleted = false;

	//For Crack_Tyre
	public bool b_CrackFirstDone = false;
	public bool b_CrackSecondDone = false;
	public bool b_AllCrackDone = false;
	public bool b_ExitDialogEnable = false;

	//For Decoration
	public bool b_BtnEnabled = false;
	public int i_SelectedSticker=0;
	public int i_SelectedAddon=0;
	public int i_SelectedLight=0;
	public int i_SelectedSmiley=0;
	public int i_SelectedBg=0;
	public float f_StickerX=0.0f;
	public float f_StickerY=0.0f;
	public float f_SmileyX=0.0f;
	public float f_SmileyY=0.0f;
	public float f_AddonX=0.0f;
	public float f_AddonY=0.0f;
	public float f_SoapDummyValue=0.0f;
	public float f_ShowerDummyValue=0.0f;

	public bool isCarrotEnabled = false;

	/// <summary>
	/// Starts null and must be assigned before use.
	/// </summary>
	public GameObject HandObject = null;
}
