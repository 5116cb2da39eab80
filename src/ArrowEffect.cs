using UnityEngine;

/// <summary>
/// Pulses the object's scale forever until the tween is stopped.
/// </summary>
public class ArrowEffect : MonoBehaviour {

	void Start () {
		iTween.ScaleTo(gameObject,iTween.Hash("x",1.1f,"y",1.1f,"easeType",iTween.EaseType.easeOutSine,"time",0.5f,"loopType",iTween.LoopType.pingPong));
	}
}
