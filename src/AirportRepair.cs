using UnityEngine;

/// <summary>
/// Airport repair level: the patch count, the hammer's flag, the particles and the guide arrow.
/// </summary>
public class AirportRepair : MonoBehaviour {
	public static int patchcount;
	public static bool hflag;

	void Start () {
		patchcount = 0;
		hflag = true;
	}

	public static void taskParticle () {
		GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().Play();
	}

	public static void taskCompleteParticle () {
		GameObject.Find("TaskCompleteParticle").GetComponent<ParticleSystem>().Play();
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
	/// The placed hammer strikes down; hammer_Struck brings it back.
	/// </summary>
	public void rotate_Hammer () {
		GameObject hammer = GameObject.Find("hammer");
		iTween.RotateTo(hammer,iTween.Hash("z",hammer.transform.localRotation.eulerAngles.z-30f,"time",0.1f,"easetype",iTween.EaseType.linear,"oncomplete","hammer_Struck","oncompletetarget",gameObject));
	}

	void hammer_Struck () {
		GameObject.Find("hammer").transform.Rotate(new Vector3(0,0,30f));
		taskCompleteParticle();
	}
}
