using UnityEngine;

/// <summary>
/// Plane clean level: c counts every item done, counter is the wiper's stage.
/// </summary>
public class PlaneClean : MonoBehaviour {
	public static int c;
	public static int counter;

	void Start () {
		c = 0;
		counter = 1;
	}

	public static void taskParticle () {
		GameObject.Find("TaskParticle").GetComponent<ParticleSystem>().Play();
	}

	public static void taskCompleteParticle () {
		GameObject.Find("TaskCompleteParticle").GetComponent<ParticleSystem>().Play();
	}

	public void comePillowBox () {
		iTween.MoveTo(GameObject.Find("PillowBox"),iTween.Hash("position",GameObject.Find("GlassesBox").transform.position,"time",1f,"easetype",iTween.EaseType.easeOutSine));
	}
}
