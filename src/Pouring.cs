using UnityEngine;

/// <summary>
/// Pouring step: the mixing bowl is ready for the first spoonful; CollisionScript calls NextBtn
/// once all three pans are full.
/// </summary>
public class Pouring : MonoBehaviour {

	void Start () {
		GameManager.Instance.MainBowl = true;
	}

	public void NextBtn () {
		GameObject.Find("Task").GetComponent<ParticleSystem>().Play();
		GameObject.Find("Front" + Random.Range(1, 5)).GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 3.8f, "y", 1.044131f, "time", 0.5f, "delay", 0.7f, "easetype", iTween.EaseType.easeOutElastic));
	}
}
