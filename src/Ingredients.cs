using UnityEngine;

/// <summary>
/// Ingredients step: Drag hands it every press, release and drop. Each item dropped in the bowl
/// tilts, pours and hides; once all ten are in, the step ends.
/// </summary>
public class Ingredients : MonoBehaviour {

	/// <summary>
	/// This counts finished pours, not distinct items; the step ends when it reaches exactly 10.
	/// </summary>
	private int poured;

	public void down () {
		Cursor.visible = false;
		iTween.Stop(GameObject.Find("Arrow"));
	}

	public void up () {
		iTween.Stop(GameObject.Find("Arrow"));
	}

	public void downArrow (float x, float y) {
		GameObject arrow = GameObject.Find("Arrow");
		arrow.transform.position = new Vector3(x, y, 0);
		arrow.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
		Destroy(arrow.GetComponent<DownArrowEffect>());
		arrow.AddComponent<DownArrowEffect>();
	}

	public void MilkR () { Pour("MilkPack"); }
	public void SugarR () { Pour("SugarPack"); }
	public void FlourR () { Pour("FlourPack"); }
	public void VanillaR () { Pour("VanillaPack"); }
	public void CreamR () { Pour("IceCreamBox"); }
	public void BakingR () { Pour("BakingPack"); }
	public void Egg1R () { Pour("Egg1"); }
	public void Egg2R () { Pour("Egg2"); }
	public void SaltW () { Pour("SaltPack"); }
	public void BowlRotate () { Pour("BBowl1"); }

	void Pour (string item) {
		Cursor.visible = true;
		// The item tilts to 60 degrees over half a second, then Poured gets the item's name back.
		iTween.RotateTo(GameObject.Find(item), iTween.Hash("z", 60f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "Poured", "oncompletetarget", gameObject, "oncompleteparams", item));
	}

	void Poured (string item) {
		GameObject.Find(item).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		// The bowl takes its butter and BBowl2 with it.
		if (item == "BBowl1") {
			for (int i = 1; i <= 4; i++) {
				GameObject.Find("Butter" + i).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
			}
			GameObject.Find("BBowl2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		}
		poured++;
		if (poured == 10) {
			GameObject.Find("Task").GetComponent<ParticleSystem>().Play();
			// The integer Random.Range excludes its top, so this picks one of Front1 to Front4.
			GameObject.Find("Front" + Random.Range(1, 5)).GetComponent<AudioSource>().Play();
			// NextBtn slides from x 8 to 3.8 after 0.7 seconds.
			iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 3.8f, "y", 1.044131f, "time", 0.5f, "delay", 0.7f, "easetype", iTween.EaseType.easeOutElastic));
		}
	}
}
