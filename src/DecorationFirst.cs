/*
 * Sets up and runs one cake-decorating step. On Start it dresses three cakes, their creams, their
 * caramel pieces and the particle colours according to GameManager.Instance.CakeSelect. It then
 * chains iTween completion callbacks: the move of Cakes calls Caramlsm, and the last caramel drop
 * in Caramlsm calls CaramlsAl, which makes the three caramel buttons usable. Each CaramelNBtn
 * handler starts a coroutine that fades its matching Cream sprite in. Update waits until all three
 * creams have faded in, then plays the finishing effects once. Every object is looked up by name
 * with GameObject.Find, so the scene must contain each name used here.
 */
using UnityEngine;
using System.Collections;

public class DecorationFirst : MonoBehaviour {

	/// <summary>
	/// Guards the finishing effects in Update. Start sets it to true and Update sets it back to
	/// false after firing, so the effects run at most once per scene load.
	/// </summary>
	public bool creams = false;

	void Start () {
		creams = true;

		// Each CakeSelect value from 1 to 4 picks its own sprite names, cream offsets and particle
		// colours. For any other value no block runs, and the objects keep the sprites and
		// positions they were given in the editor.
		if(GameManager.Instance.CakeSelect == 1)
		{
			GameObject.Find ("Cake1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Cake1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("Yollow1"));
			GameObject.Find ("Cake2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Cake2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("Yollow3"));
			GameObject.Find ("Cake3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Cake3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("Yollow2"));

			// These local positions are hand-tuned offsets for each cream on this cake variant.
			// Each branch sets its own three offsets.
			GameObject.Find ("Cream1").transform.localPosition = new Vector3(-0.1368957f, 0.7397097f, 0);
			GameObject.Find ("Cream2").transform.localPosition = new Vector3(0.03028369f, 0.66f, 0);
			GameObject.Find ("Cream3").transform.localPosition = new Vector3(-0.06512356f, 0.6923177f, 0);
			GameObject.Find ("Cream1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Cream1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("cream11"));
			GameObject.Find ("Cream2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Cream2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("cream13"));
			GameObject.Find ("Cream3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Cream3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("cream12"));

			GameObject.Find ("Caraml1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Caraml1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("Caraml2"));
			GameObject.Find ("Caraml2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Caraml2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("Caraml6"));
			GameObject.Find ("Caraml3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Caraml3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("Caraml1"));

			// Color takes channels from 0 to 1, so the byte values are divided by 255; for example
			// 116F/255F is about 0.455. Here the three particle systems get different colours,
			// while cakes 2 to 4 give all three the same colour.
			GameObject.Find ("FirstP").GetComponent<ParticleSystem>().startColor = new Color(116F/255F, 34F/255F, 0F/255F, 1);
			GameObject.Find ("SecondP").GetComponent<ParticleSystem>().startColor = new Color(0F/255F, 151F/255F, 175F/255F, 1);
			GameObject.Find ("ThirdP").GetComponent<ParticleSystem>().startColor = new Color(255F/255F, 0F/255F, 0F/255F, 1);
		}

		if(GameManager.Instance.CakeSelect == 2)
		{
			GameObject.Find ("Cake1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Cake1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("PinkCake3"));
			GameObject.Find ("Cake2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Cake2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("PinkCake1"));
			GameObject.Find ("Cake3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Cake3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("PinkCake2"));
			
			GameObject.Find ("Cream1").transform.localPosition = new Vector3(0.02490091f, 0.739496f, 0);
			GameObject.Find ("Cream2").transform.localPosition = new Vector3(0.02972054f, 0.8167081f, 0);
			GameObject.Find ("Cream3").transform.localPosition = new Vector3(-0.02301979f, 0.7114846f, 0);
			GameObject.Find ("Cream1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Cream1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("cream22"));
			GameObject.Find ("Cream2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Cream2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("cream21"));
			GameObject.Find ("Cream3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Cream3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("cream23"));
			
			GameObject.Find ("Caraml1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Caraml1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("Caraml4"));
			GameObject.Find ("Caraml2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Caraml2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("Caraml4"));
			GameObject.Find ("Caraml3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Caraml3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("Caraml4"));
			
			GameObject.Find ("FirstP").GetComponent<ParticleSystem>().startColor = new Color(255F/255F, 133F/255F, 182F/255F, 1);
			GameObject.Find ("SecondP").GetComponent<ParticleSystem>().startColor = new Color(255F/255F, 133F/255F, 182F/255F, 1);
			GameObject.Find ("ThirdP").GetComponent<ParticleSystem>().startColor = new Color(255F/255F, 133F/255F, 182F/255F, 1);
		}

		if(GameManager.Instance.CakeSelect == 3)
		{
			GameObject.Find ("Cake1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Cake1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("SkyCake1"));
			GameObject.Find ("Cake2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Cake2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("SkyCake2"));
			GameObject.Find ("Cake3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Cake3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("SkyCake3"));
			
			GameObject.Find ("Cream1").transform.localPosition = new Vector3(-0.1234255f, 0.7262401f, 0);
			GameObject.Find ("Cream2").transform.localPosition = new Vector3(-0.01588416f, 0.6815106f, 0);
			GameObject.Find ("Cream3").transform.localPosition = new Vector3(-0.2640309f, 0.7870356f, 0);
			GameObject.Find ("Cream1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Cream1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("cream31"));
			GameObject.Find ("Cream2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Cream2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("cream32"));
			GameObject.Find ("Cream3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Cream3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("cream33"));
			
			GameObject.Find ("Caraml1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Caraml1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("Caraml2"));
			GameObject.Find ("Caraml2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Caraml2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("Caraml2"));
			GameObject.Find ("Caraml3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Caraml3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("Caraml2"));
			
			GameObject.Find ("FirstP").GetComponent<ParticleSystem>().startColor = new Color(116F/255F, 34F/255F, 0F/255F, 1);
			GameObject.Find ("SecondP").GetComponent<ParticleSystem>().startColor = new Color(116F/255F, 34F/255F, 0F/255F, 1);
			GameObject.Find ("ThirdP").GetComponent<ParticleSystem>().startColor = new Color(116F/255F, 34F/255F, 0F/255F, 1);
		}

		if(GameManager.Instance.CakeSelect == 4)
		{
			GameObject.Find ("Cake1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Cake1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("GreenCake1"));
			GameObject.Find ("Cake2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Cake2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("GreenCake2"));
			GameObject.Find ("Cake3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Cake3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("GreenCake3"));
			
			GameObject.Find ("Cream1").transform.localPosition = new Vector3(-0.05620122f, 0.703832f, 0);
			GameObject.Find ("Cream2").transform.localPosition = new Vector3(-0.06535649f, 0.6850621f, 0);
			GameObject.Find ("Cream3").transform.localPosition = new Vector3(-0.1071739f, 0.7198111f, 0);
			GameObject.Find ("Cream1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Cream1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("cream41"));
			GameObject.Find ("Cream2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Cream2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("cream42"));
			GameObject.Find ("Cream3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Cream3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("cream43"));
			
			GameObject.Find ("Caraml1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Caraml1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("Caraml3"));
			GameObject.Find ("Caraml2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Caraml2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("Caraml3"));
			GameObject.Find ("Caraml3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("Caraml3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("Caraml3"));
			
			GameObject.Find ("FirstP").GetComponent<ParticleSystem>().startColor = new Color(251F/255F, 211F/255F, 102F/255F, 1);
			GameObject.Find ("SecondP").GetComponent<ParticleSystem>().startColor = new Color(251F/255F, 211F/255F, 102F/255F, 1);
			GameObject.Find ("ThirdP").GetComponent<ParticleSystem>().startColor = new Color(251F/255F, 211F/255F, 102F/255F, 1);
		}
	
		// The Mover animation plays only while the cakes travel. Caramlsm stops it when the move
		// ends.
		GameObject.Find ("Mover").GetComponent<tk2dSpriteAnimator>().Play ();
		
		for(int i = 1; i <= 6; i++)
		{
			GameObject.Find ("Wheel" + i).transform.Rotate(new Vector3(0, 0, 0));
			// A z target of -1080 degrees is three full turns. loopType loop restarts the tween,
			// so the wheels keep spinning until Caramlsm calls iTween.Stop on each one.
			iTween.RotateTo(GameObject.Find ("Wheel" + i), iTween.Hash("z", -1080f, "loopType", iTween.LoopType.loop, "speed", 100f, "easeType", iTween.EaseType.linear));
		}

		// The move waits 0.7 s and then runs for 4 s, so Caramlsm is sent to this gameObject about
		// 4.7 s after Start. This is the only entry point into the rest of the sequence.
		iTween.MoveTo(GameObject.Find ("Cakes"), iTween.Hash("x", 2.22f, "y", -1.12f, "time", 4f, "delay", 0.7f, "easetype", iTween.EaseType.linear, "oncomplete", "Caramlsm", "oncompletetarget", gameObject));

		// The caramel buttons stay disabled while the cakes move, so no fade can start early. The
		// creams are set fully transparent so that each fade starts from alpha 0.
		for(int i = 1; i <= 3; i++)
		{
			GameObject.Find ("Caraml" + i).GetComponent<tk2dButton>().enabled = false;
			GameObject.Find ("Cream" + i).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		}
	}

	/// <summary>
	/// Runs when the cake move completes. It stops the travel animation and the wheel spin, then
	/// drops the three caramel pieces onto y 2.10 with a bounce. Their delays are staggered at 0.5,
	/// 0.6 and 0.7 s.
	/// </summary>
	void Caramlsm()
	{
		GameObject.Find ("Mover").GetComponent<tk2dSpriteAnimator>().Stop();
		
		for(int i = 1; i <= 6; i++)
		{
			iTween.Stop(GameObject.Find ("Wheel" + i));
		}

		iTween.MoveTo(GameObject.Find ("Caraml1"), iTween.Hash("x", 2.198657f, "y", 2.10, "time", 1f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo(GameObject.Find ("Caraml2"), iTween.Hash("x", -0.29f, "y", 2.10, "time", 1f, "delay", 0.6f, "easetype", iTween.EaseType.easeOutBounce));
		// Only the last drop has a callback. It ends 0.7 + 1 = 1.7 s after Caramlsm starts, and
		// the two earlier drops finish before it, so CaramlsAl runs once all three caramels are in
		// place.
		iTween.MoveTo(GameObject.Find ("Caraml3"), iTween.Hash("x", -2.51f, "y", 2.10, "time", 1f, "delay", 0.7f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "CaramlsAl", "oncompletetarget", gameObject));
	}

	/// <summary>
	/// Enables the three caramel buttons together. It sets the cream alpha to 0 again, so each fade
	/// starts from transparent.
	/// </summary>
	void CaramlsAl()
	{
		for(int i = 1; i <= 3; i++)
		{
			GameObject.Find ("Caraml" + i).GetComponent<tk2dButton>().enabled = true;
			GameObject.Find ("Cream" + i).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		}
	}

	void Caramel1Btn()
	{
		// Disabling the button first means a second press cannot start a second particle burst or
		// a second fade coroutine for the same cream.
		GameObject.Find ("Caraml1").GetComponent<tk2dButton>().enabled = false;
		// Removes the ArrowEffect component and stops any iTween still running on this caramel.
		// The scale is then set back to 1, so the piece is left at its normal size whatever tween
		// was interrupted.
		Destroy(GameObject.Find ("Caraml1").GetComponent<ArrowEffect>());
		iTween.Stop(GameObject.Find ("Caraml1"));
		GameObject.Find ("Caraml1").transform.localScale = new Vector3(1f, 1f, 1f);
		GameObject.Find ("FirstP").GetComponent<ParticleSystem>().Play();
		
		StartCoroutine(set1s());
	}
	
	/// <summary>
	/// Waits 1 s, then raises Cream1's alpha by 0.008 per step until it is no longer below 1.
	/// Starting from 0 that takes about 125 steps. WaitForSeconds resumes no sooner than the next
	/// frame, so each step lasts about one frame, about 2 s at 60 fps.
	/// </summary>
	IEnumerator set1s()
	{
		yield return new WaitForSeconds(1f);

		while (GameObject.Find ("Cream1").GetComponent<tk2dSprite>().color.a < 1f) 
		{
			GameObject.Find ("Cream1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find ("Cream1").GetComponent<tk2dSprite>().color.a + 0.008f);
			yield return new WaitForSeconds(0.001f);
		}

		// The particle effect started by the button stops only once the fade has finished.
		GameObject.Find ("FirstP").GetComponent<ParticleSystem>().Stop();
	}

	/// <summary>
	/// Same sequence as Caramel1Btn, but for Caraml2, SecondP and Cream2.
	/// </summary>
	void Caramel2Btn()
	{
		GameObject.Find ("Caraml2").GetComponent<tk2dButton>().enabled = false;
		Destroy(GameObject.Find ("Caraml2").GetComponent<ArrowEffect>());
		iTween.Stop(GameObject.Find ("Caraml2"));
		GameObject.Find ("Caraml2").transform.localScale = new Vector3(1f, 1f, 1f);
		GameObject.Find ("SecondP").GetComponent<ParticleSystem>().Play();
		
		StartCoroutine(set2s());
	}
	
	/// <summary>
	/// Same fade as set1s, applied to Cream2. It stops SecondP when the fade is done.
	/// </summary>
	IEnumerator set2s()
	{
		yield return new WaitForSeconds(1f);
		
		while (GameObject.Find ("Cream2").GetComponent<tk2dSprite>().color.a < 1f) 
		{
			GameObject.Find ("Cream2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find ("Cream2").GetComponent<tk2dSprite>().color.a + 0.008f);
			yield return new WaitForSeconds(0.001f);
		}

		GameObject.Find ("SecondP").GetComponent<ParticleSystem>().Stop();
	}

	/// <summary>
	/// Same sequence as Caramel1Btn, but for Caraml3, ThirdP and Cream3.
	/// </summary>
	void Caramel3Btn()
	{
		GameObject.Find ("Caraml3").GetComponent<tk2dButton>().enabled = false;
		Destroy(GameObject.Find ("Caraml3").GetComponent<ArrowEffect>());
		iTween.Stop(GameObject.Find ("Caraml3"));
		GameObject.Find ("Caraml3").transform.localScale = new Vector3(1f, 1f, 1f);
		GameObject.Find ("ThirdP").GetComponent<ParticleSystem>().Play();
		
		StartCoroutine(set3s());
	}
	
	/// <summary>
	/// Same fade as set1s, applied to Cream3. It stops ThirdP when the fade is done.
	/// </summary>
	IEnumerator set3s()
	{
		yield return new WaitForSeconds(1f);
		
		while (GameObject.Find ("Cream3").GetComponent<tk2dSprite>().color.a < 1f) 
		{
			GameObject.Find ("Cream3").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find ("Cream3").GetComponent<tk2dSprite>().color.a + 0.008f);
			yield return new WaitForSeconds(0.001f);
		}
		
		GameObject.Find ("ThirdP").GetComponent<ParticleSystem>().Stop();
	}

	/// <summary>
	/// Polls the three cream alphas every frame and needs each to be strictly above 1. In this
	/// class the alphas rise only through the fade coroutines, so the check can pass only after all
	/// three caramel buttons have been pressed.
	/// </summary>
	void Update () 
	{
		if(GameObject.Find ("Cream1").GetComponent<tk2dSprite>().color.a > 1)
		{
			if(GameObject.Find ("Cream2").GetComponent<tk2dSprite>().color.a > 1)
			{
				if(GameObject.Find ("Cream3").GetComponent<tk2dSprite>().color.a > 1 && creams)
				{
					GameObject.Find ("Task").GetComponent<ParticleSystem>().Play();
					// Random.Range with int arguments excludes the upper bound, so this picks one
					// of Front1 to Front4 and plays its AudioSource.
					GameObject.Find ("Front" + Random.Range(1, 5)).GetComponent<AudioSource>().Play();
					// Moves NextBtn to (3.8, 1.044131) after a 0.7 s delay, using an elastic ease.
					iTween.MoveTo(GameObject.Find ("NextBtn"), iTween.Hash("x", 3.8f, "y", 1.044131f, "time", 0.5f, "delay", 0.7f, "easetype", iTween.EaseType.easeOutElastic));
					// Clearing the flag keeps this branch from running again on later frames, even
					// though the alphas stay above 1.
					creams = false;
				}
			}
		}
	}

	void NextScene()
	{
		// Loads the scene at build index 7 with the legacy Application.LoadLevel call.
		Application.LoadLevel(7);
	}
}
