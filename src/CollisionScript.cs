/*
 * Drives a scoop-and-pour loop for the object named "Spn". Holding it over "Bowl1" fades in the
 * "Layer" sprite; once that is opaque, each cake bowl not yet full is enabled and "FinalMixing"
 * shrinks. Entering an enabled "CakeBowl1/2/3" starts a chain of iTween animations whose
 * completion callbacks are called by method name: tilt the spoon, slide "Layer", raise that cake,
 * tilt back, return the spoon, then re-arm the main bowl. The GameManager flags MainBowl, BigBowl,
 * MiddleBowl and SmallBowl, and the counters co, coM and coS, carry state between steps. When all
 * three counters reach 1, the spoon is sent off and Pouring.NextBtn runs.
 */
using UnityEngine;

public class CollisionScript : MonoBehaviour {

	/// <summary>
	/// Height reached by Cake1. ReSet adds 0.5 per finished pour, so from 0 it takes two pours to
	/// reach 1, the value every check compares against exactly; halves add without rounding error.
	/// </summary>
	public float co;
	/// <summary>
	/// Same counter for Cake2, advanced in Re2Set.
	/// </summary>
	public float coM;
	/// <summary>
	/// Same counter for Cake3, advanced in Re3Set.
	/// </summary>
	public float coS;
	/// <summary>
	/// Amount cut from FinalMixing's y scale per scoop; six scoops (two per cake) remove 0.96 in
	/// all.
	/// </summary>
	public float BowlLess;
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Runs every physics step while the colliders overlap, so the fade below advances once per
	/// step.
	/// </summary>
	void OnTriggerStay (Collider other) {
		
		if (gameObject.name=="Spn" && other.name=="Bowl1")
		{
			// MainBowl gates the scoop; it is cleared at the end of a scoop and set again only
			// when the spoon returns in an AgainSpoon method.
			if(GameManager.Instance.MainBowl==true)
			{
				// Alpha rises by 0.08 per step; from 0 it takes 13 steps (12 give 0.96) before the
				// else branch runs.
				if(GameObject.Find("Layer").GetComponent<tk2dSprite>().color.a<1)
				{
					GameObject.Find("Layer").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, GameObject.Find("Layer").GetComponent<tk2dSprite>().color.a+0.08f);
				}
				else
				{
					Debug.Log ("Again And Again");
					// A cake whose counter is 1 is already full, so its flag stays false and
					// OnTriggerEnter ignores that bowl.
					if(co==1)
					{
						GameManager.Instance.BigBowl=false;	
					}
					else
					{
						GameManager.Instance.BigBowl=true;	
					}
					
					
					if(coM==1)
					{
						GameManager.Instance.MiddleBowl=false;	
					}
					else
					{
						GameManager.Instance.MiddleBowl=true;	
					}
					
					
					if(coS==1)
					{
						GameManager.Instance.SmallBowl=false;	
					}
					else
					{
						GameManager.Instance.SmallBowl=true;	
					}

					// Hides the main-bowl arrow and shows all three cake arrows; arrows of full
					// cakes were already moved to (10,10) by the AgainSpoon methods.
					GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
										
					GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
					GameObject.Find("Arrow2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
					GameObject.Find("Arrow3").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);

					BowlLess=0.16f;

					// The target height is read from the current scale, so each scoop takes 0.16
					// off wherever FinalMixing stands.
					iTween.ScaleTo(GameObject.Find("FinalMixing"),iTween.Hash("x", 1,"y",GameObject.Find("FinalMixing").transform.localScale.y-BowlLess,"time",0.2f,"easetype",iTween.EaseType.linear));
					

					// Clearing this stops further fading and scooping until a pour has finished
					// and the spoon is back.
					GameManager.Instance.MainBowl=false;
					
				}
			}
		}
	}
	
	/// <summary>
	/// Only one cake bowl can take a scoop: each branch clears all three flags, so later branches
	/// in this call and other bowls fail their flag test until the next scoop.
	/// </summary>
	void OnTriggerEnter (Collider other) 
	{
		if (gameObject.name=="Spn" && other.name=="CakeBowl1" && GameManager.Instance.BigBowl==true)
		{
			GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
			
			GameObject.Find("Arrow2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
			GameObject.Find("Arrow3").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
			
			// Removes DragSpoon for the length of the animation; the AgainSpoon methods add a
			// fresh one afterwards.
			Destroy(GameObject.Find("Spoon").GetComponent<DragSpoon>());

			GameObject.Find("Spoon").transform.localPosition=new Vector3(0.1278328f,0.3431767f,0);
			
			// iTween calls LayerM on this object by name when the tilt ends, so the callback
			// methods must keep their names.
			iTween.RotateTo(GameObject.Find("Spoon"),iTween.Hash("z",25.42f,"time",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","LayerM","oncompletetarget",gameObject));
			
			GameManager.Instance.BigBowl=false;
			GameManager.Instance.MiddleBowl=false;
			GameManager.Instance.SmallBowl=false;
		}
		
		
		if (gameObject.name=="Spn" && other.name=="CakeBowl2" && GameManager.Instance.MiddleBowl==true)
		{
			GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
			
			GameObject.Find("Arrow2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
			GameObject.Find("Arrow3").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
			
			Destroy(GameObject.Find("Spoon").GetComponent<DragSpoon>());

			
			// Same sequence as the CakeBowl1 branch, with the spoon over the second bowl and
			// Layer2M as the callback.
			GameObject.Find("Spoon").transform.localPosition=new Vector3(2.249204f,0.1540132f,0);
			
			iTween.RotateTo(GameObject.Find("Spoon"),iTween.Hash("z",25.42f,"time",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","Layer2M","oncompletetarget",gameObject));
			GameManager.Instance.BigBowl=false;
			GameManager.Instance.MiddleBowl=false;
			GameManager.Instance.SmallBowl=false;
		}
		
		if (gameObject.name=="Spn" && other.name=="CakeBowl3" && GameManager.Instance.SmallBowl==true)
		{
			GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
			
			GameObject.Find("Arrow2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
			GameObject.Find("Arrow3").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
			
			Destroy(GameObject.Find("Spoon").GetComponent<DragSpoon>());

			
			// Chain continues through Layer3M, Re3Set, BackSpoon3M and AgainSpoon3D.
			GameObject.Find("Spoon").transform.localPosition=new Vector3(4.197124f,-0.03647745f,0);
			
			iTween.RotateTo(GameObject.Find("Spoon"),iTween.Hash("z",25.42f,"time",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","Layer3M","oncompletetarget",gameObject));
			GameManager.Instance.BigBowl=false;
			GameManager.Instance.MiddleBowl=false;
			GameManager.Instance.SmallBowl=false;
		}
		
		
	}
	
	
	void LayerM()
	{
		// Slides Layer in local coordinates over 0.5 seconds, then ReSet runs.
		iTween.MoveTo(GameObject.Find("Layer"), iTween.Hash("x", -1.070261f,"y",-1.587205f,"time",0.5f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","ReSet","oncompletetarget",gameObject));
		
		
		
		// Order 75 draws this sprite in front while Layer moves; ReSet restores 8.
		GameObject.Find("CakeBowl1Uper").GetComponent<tk2dSprite>().SortingOrder=75;
	
	}
	
	void Layer2M()
	{
		iTween.MoveTo(GameObject.Find("Layer"), iTween.Hash("x", -0.720484f,"y",-1.318271f,"time",0.5f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","Re2Set","oncompletetarget",gameObject));
		
		GameObject.Find("CakeBowl2Uper").GetComponent<tk2dSprite>().SortingOrder=75;

	
	}
	
	void Layer3M()
	{
		iTween.MoveTo(GameObject.Find("Layer"), iTween.Hash("x", -0.8367742f,"y",-1.063909f,"time",0.5f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","Re3Set","oncompletetarget",gameObject));
		
		GameObject.Find("CakeBowl3Uper").GetComponent<tk2dSprite>().SortingOrder=75;
	
	}
	
	void ReSet()
	{
		GameObject.Find ("Task").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("Task").GetComponent<ParticleSystem>().Play();
		// Random.Range with int arguments excludes the upper bound, so one of Task1, Task2 or
		// Task3 plays.
		GameObject.Find ("Task"+Random.Range(1,4)).GetComponent<AudioSource>().Play();
		
		
		// Example: co at 0.5 becomes 1, and Cake1 then scales to height 1, which AgainSpoonD
		// treats as full.
		co+=0.5f;
		GameObject.Find("CakeBowl1Uper").GetComponent<tk2dSprite>().SortingOrder=8;
		// Layer returns to its start position, full size and alpha 0, so the next scoop fades it
		// in from zero.
		GameObject.Find("Layer").transform.localPosition=new Vector3(0.07906402f,0.1136095f,0);
		GameObject.Find("Layer").transform.localScale=new Vector3(1f,1f,1);
		GameObject.Find("Layer").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		
		iTween.ScaleTo(GameObject.Find("Cake1"),iTween.Hash("x", 1,"y",co,"time",0.2f,"easetype",iTween.EaseType.linear));
		// Tilts the spoon upright; BackSpoonM runs when it ends.
		iTween.RotateTo(GameObject.Find("Spoon"),iTween.Hash("z",0f,"time",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","BackSpoonM","oncompletetarget",gameObject));

	}
	
	void Re2Set()
	{
		GameObject.Find ("Task").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("Task").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("Task"+Random.Range(1,4)).GetComponent<AudioSource>().Play();
		
		
		
		coM+=0.5f;
		GameObject.Find("CakeBowl2Uper").GetComponent<tk2dSprite>().SortingOrder=8;
		GameObject.Find("Layer").transform.localPosition=new Vector3(0.07906402f,0.1136095f,0);
		GameObject.Find("Layer").transform.localScale=new Vector3(1f,1f,1);
		GameObject.Find("Layer").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		
		iTween.ScaleTo(GameObject.Find("Cake2"),iTween.Hash("x", 1,"y",coM,"time",0.2f,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("Spoon"),iTween.Hash("z",0f,"time",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","BackSpoon2M","oncompletetarget",gameObject));

	}
	
	void Re3Set()
	{
		GameObject.Find ("Task").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("Task"+Random.Range(1,4)).GetComponent<AudioSource>().Play();
		GameObject.Find ("Task").GetComponent<ParticleSystem>().Play();
		
		
		coS+=0.5f;
		GameObject.Find("CakeBowl3Uper").GetComponent<tk2dSprite>().SortingOrder=8;
		GameObject.Find("Layer").transform.localPosition=new Vector3(0.07906402f,0.1136095f,0);
		GameObject.Find("Layer").transform.localScale=new Vector3(1f,1f,1);
		GameObject.Find("Layer").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		
		iTween.ScaleTo(GameObject.Find("Cake3"),iTween.Hash("x", 1,"y",coS,"time",0.2f,"easetype",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("Spoon"),iTween.Hash("z",0f,"time",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","BackSpoon3M","oncompletetarget",gameObject));

	}
	
	
	void BackSpoonM()
	{
		// No islocal here, so this is a world-space move to the rest point (3.38, 0.911);
		// AgainSpoonD runs after it.
		iTween.MoveTo(GameObject.Find("Spoon"),iTween.Hash("x", 3.38f,"y",0.9111406f,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","AgainSpoonD","oncompletetarget",gameObject));


	}
	
	void BackSpoon2M()
	{
		iTween.MoveTo(GameObject.Find("Spoon"),iTween.Hash("x", 3.38f,"y",0.9111406f,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","AgainSpoon2D","oncompletetarget",gameObject));


	}
	
	void BackSpoon3M()
	{
		iTween.MoveTo(GameObject.Find("Spoon"),iTween.Hash("x", 3.38f,"y",0.9111406f,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete","AgainSpoon3D","oncompletetarget",gameObject));


	}
	
	void AgainSpoonD()
	{
		
		// The 0.2-second scale tween from ReSet ended during the tilt and return, so this exact
		// test sees the final height; it holds after the second pour.
		if(GameObject.Find("Cake1").transform.localScale.y==1)
		{
			GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
			// The bob comes from DownArrowEffect's looping tween, so the component and the running
			// tween are both removed before the arrow is moved away.
			Destroy(GameObject.Find("Arrow1").GetComponent<DownArrowEffect>());
			iTween.Stop(GameObject.Find("Arrow1"));

			GameObject.Find("Arrow1").transform.localPosition=new Vector3(10,10,0);

			Debug.Log ("false");
			GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);

			GameManager.Instance.BigBowl=false;
			GameManager.Instance.MainBowl=true;
		}
		else
		{
			Debug.Log ("True");
			// Either branch re-arms the main bowl for the next scoop.
			GameManager.Instance.MainBowl=true;
		}
		
		// A new DragSpoon is added on each return, replacing the one destroyed in OnTriggerEnter.
		GameObject.Find("Spoon").AddComponent<DragSpoon>();
		
		
		// All cakes full: the DragSpoon just added is removed, the collider is disabled so no
		// trigger fires again, and all flags are cleared.
		if(co==1 && coM==1 && coS==1)
		{
			Destroy(GameObject.Find("Spoon").GetComponent<DragSpoon>());
			
			GameObject.Find("Spoon").GetComponent<BoxCollider>().enabled=false;
			Debug.Log ("Next");
			
			SpoonFinalBack();	
			
			GameManager.Instance.BigBowl=false;
			GameManager.Instance.MiddleBowl=false;
			GameManager.Instance.SmallBowl=false;
			GameManager.Instance.MainBowl=false;
			
		}
	}
	
	void AgainSpoon2D()
	{
		// Same completion test for Cake2, reached after coM's second pour.
		if(GameObject.Find("Cake2").transform.localScale.y==1)
		{
			GameObject.Find("Arrow2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
			Destroy(GameObject.Find("Arrow2").GetComponent<DownArrowEffect>());
			iTween.Stop(GameObject.Find("Arrow2"));
			GameObject.Find("Arrow2").transform.localPosition=new Vector3(10,10,0);

			GameObject.Find("Arrow2").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
			Debug.Log ("false");

			GameManager.Instance.MiddleBowl=false;
			GameManager.Instance.MainBowl=true;
		}
		else
		{
			Debug.Log ("True");
			GameManager.Instance.MainBowl=true;
		}
		
		GameObject.Find("Spoon").AddComponent<DragSpoon>();
		
		
		if(co==1 && coM==1 && coS==1)
		{
			Destroy(GameObject.Find("Spoon").GetComponent<DragSpoon>());
			
			GameObject.Find("Spoon").GetComponent<BoxCollider>().enabled=false;
			
			SpoonFinalBack();	
			
			Debug.Log ("Next");
			
			
			GameManager.Instance.BigBowl=false;
			GameManager.Instance.MiddleBowl=false;
			GameManager.Instance.SmallBowl=false;
			GameManager.Instance.MainBowl=false;
		}
	}
	
	void AgainSpoon3D()
	{
		// Same completion test for Cake3.
		if(GameObject.Find("Cake3").transform.localScale.y==1)
		{
			GameObject.Find("Arrow3").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
			Destroy(GameObject.Find("Arrow3").GetComponent<DownArrowEffect>());
			iTween.Stop(GameObject.Find("Arrow3"));
			GameObject.Find("Arrow3").transform.localPosition=new Vector3(10,10,0);

			Debug.Log ("false");

			GameManager.Instance.SmallBowl=false;
			GameManager.Instance.MainBowl=true;
		}
		else
		{
			Debug.Log ("True");
			GameManager.Instance.MainBowl=true;
		}
		
		
		GameObject.Find("Spoon").AddComponent<DragSpoon>();
		
		
		// This final test is repeated in each AgainSpoon method because any cake can be the last
		// one filled.
		if(co==1 && coM==1 && coS==1)
		{
			Destroy(GameObject.Find("Spoon").GetComponent<DragSpoon>());
			
			GameObject.Find("Spoon").GetComponent<BoxCollider>().enabled=false;
			Debug.Log ("Next");
			
			SpoonFinalBack();	
			
			GameManager.Instance.BigBowl=false;
			GameManager.Instance.MiddleBowl=false;
			GameManager.Instance.SmallBowl=false;
			GameManager.Instance.MainBowl=false;
			
		}
		
		
	}
	
	void SpoonFinalBack()
	{
		// Moves the spoon out to x 6.87 at the rest height, then nextScripts calls NextBtn on the
		// Pouring object.
		iTween.MoveTo(GameObject.Find("Spoon"),iTween.Hash("x", 6.87f,"y",0.9111406f,"time",0.5f,"easetype",iTween.EaseType.easeInElastic,"oncomplete","nextScripts","oncompletetarget",gameObject));
		
	}

	void nextScripts()
	{
		GameObject.Find("Pouring").GetComponent<Pouring>().NextBtn();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
