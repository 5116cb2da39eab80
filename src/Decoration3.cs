/*
 * Builds a cake-decorating step in which three candy machines drop in and each one, once pressed,
 * drops a candy onto its own cake. Start hides the candies, disables the machine buttons and skins
 * the cakes, creams, candies and belts for the cake chosen in GameManager.Instance.CakeSelect. It
 * then tweens the machines into place, and when the last tween ends CandysAl turns the buttons on
 * and parents each candy to its cake. The Candy1Btn to Candy3Btn handlers each raise CandyPress
 * once, and Update plays a one-time reward once all three are pressed and BtnsF is set. Every
 * object is found by name on each call, so the scene must hold objects with exactly these names.
 */
using UnityEngine;

public class Decoration3 : MonoBehaviour
{
    /// <summary>
    /// Set only in CandysAl, after the machines have landed, and cleared by Update once the reward
    /// plays. It gates the reward so that it can neither fire before setup ends nor fire twice.
    /// </summary>
    public bool BtnsF;

    /// <summary>
    /// Counts machine presses, one per handler call. Update fires the reward at exactly 3, which is
    /// reached only when each of the three handlers has run once.
    /// </summary>
    public int CandyPress;

    private void Start()
    {
        // i runs 1 to 3, so this covers CandyMachine1..3 and Candy1..3. The buttons stay off until
        // the drop-in tweens end, and zero scale keeps each candy invisible until its button grows
        // it back to 1 in the handler.
        for (int i = 1; i <= 3; i++)
        {
            GameObject.Find("CandyMachine" + i).GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("Candy" + i).transform.localScale = new Vector3(0f, 0f, 0f);
        }
        // The four branches below use the same layout. They set three cake sprites, then the cream
        // positions and sprites, then the candy and belt sprites. If CakeSelect is anything other
        // than 1 to 4, no branch runs and the scene keeps the sprites and positions it was
        // authored with.
        if (GameManager.Instance.CakeSelect == 1)
        {
            // Each sprite is changed by looking its id up by name in the sprite's own tk2d
            // collection. A name missing from that collection will not show the intended art, so
            // renaming sprite assets means updating these strings.
            GameObject.Find("Cake1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Cake1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Yollow1"));
            GameObject.Find("Cake2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Cake2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Yollow3"));
            GameObject.Find("Cake3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Cake3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Yollow2"));
            // Cream positions are local and differ per cake type, so that each cream lines up with
            // that cake's art. Most branches give z -1, but in cakes 2 and 3 Cream2 gets z 0.
            GameObject.Find("Cream1").transform.localPosition = new Vector3(-0.1368957f, 0.7397097f, -1f);
            GameObject.Find("Cream2").transform.localPosition = new Vector3(0.03028369f, 0.66f, -1f);
            GameObject.Find("Cream3").transform.localPosition = new Vector3(-0.06512356f, 0.6923177f, -1f);
            GameObject.Find("Cream1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Cream1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("cream11"));
            GameObject.Find("Cream2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Cream2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("cream13"));
            GameObject.Find("Cream3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Cream3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("cream12"));
            GameObject.Find("Candy1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Candy1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("candys12"));
            GameObject.Find("Candy2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Candy2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("candys11"));
            GameObject.Find("Candy3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Candy3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("candys13"));
            GameObject.Find("Belt1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Belt1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Belt3"));
            GameObject.Find("Belt2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Belt2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Belt2"));
            GameObject.Find("Belt3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Belt3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Belt1"));
        }
        if (GameManager.Instance.CakeSelect == 2)
        {
            GameObject.Find("Cake1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Cake1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("PinkCake3"));
            GameObject.Find("Cake2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Cake2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("PinkCake1"));
            GameObject.Find("Cake3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Cake3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("PinkCake2"));
            GameObject.Find("Cream1").transform.localPosition = new Vector3(0.02490091f, 0.739496f, -1f);
            GameObject.Find("Cream2").transform.localPosition = new Vector3(-0.01588416f, 0.6815106f, 0f);
            GameObject.Find("Cream3").transform.localPosition = new Vector3(-0.02301979f, 0.7114846f, -1f);
            GameObject.Find("Cream1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Cream1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("cream22"));
            GameObject.Find("Cream2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Cream2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("cream21"));
            GameObject.Find("Cream3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Cream3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("cream23"));
            GameObject.Find("Candy1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Candy1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("candys22"));
            GameObject.Find("Candy2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Candy2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("candys21"));
            GameObject.Find("Candy3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Candy3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("candys23"));
            GameObject.Find("Belt1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Belt1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Belt3"));
            GameObject.Find("Belt2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Belt2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Belt2"));
            GameObject.Find("Belt3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Belt3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Belt1"));
        }
        if (GameManager.Instance.CakeSelect == 3)
        {
            GameObject.Find("Cake1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Cake1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("SkyCake1"));
            GameObject.Find("Cake2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Cake2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("SkyCake2"));
            GameObject.Find("Cake3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Cake3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("SkyCake3"));
            GameObject.Find("Cream1").transform.localPosition = new Vector3(-0.1234255f, 0.7262401f, -1f);
            GameObject.Find("Cream2").transform.localPosition = new Vector3(-0.01588416f, 0.6815106f, 0f);
            GameObject.Find("Cream3").transform.localPosition = new Vector3(-0.2640309f, 0.7870356f, -1f);
            GameObject.Find("Cream1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Cream1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("cream31"));
            GameObject.Find("Cream2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Cream2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("cream32"));
            GameObject.Find("Cream3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Cream3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("cream33"));
            GameObject.Find("Candy1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Candy1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("candys32"));
            GameObject.Find("Candy2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Candy2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("candys31"));
            GameObject.Find("Candy3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Candy3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("candys33"));
            GameObject.Find("Belt1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Belt1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Belt21"));
            GameObject.Find("Belt2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Belt2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Belt22"));
            GameObject.Find("Belt3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Belt3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Belt23"));
        }
        if (GameManager.Instance.CakeSelect == 4)
        {
            GameObject.Find("Cake1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Cake1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("GreenCake1"));
            GameObject.Find("Cake2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Cake2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("GreenCake2"));
            GameObject.Find("Cake3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Cake3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("GreenCake3"));
            GameObject.Find("Cream1").transform.localPosition = new Vector3(-0.05620122f, 0.703832f, -1f);
            GameObject.Find("Cream2").transform.localPosition = new Vector3(-0.06535649f, 0.6850621f, -1f);
            GameObject.Find("Cream3").transform.localPosition = new Vector3(-0.1071739f, 0.7198111f, -1f);
            GameObject.Find("Cream1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Cream1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("cream41"));
            GameObject.Find("Cream2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Cream2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("cream42"));
            GameObject.Find("Cream3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Cream3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("cream43"));
            GameObject.Find("Candy1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Candy1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("candys43"));
            GameObject.Find("Candy2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Candy2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("candys41"));
            GameObject.Find("Candy3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Candy3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("candys42"));
            // Cake 4 is the only branch that gives all three belts the same sprite, Belt31.
            GameObject.Find("Belt1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Belt1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Belt31"));
            GameObject.Find("Belt2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Belt2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Belt31"));
            GameObject.Find("Belt3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Belt3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Belt31"));
        }
        // The three machines share a 1-second bounce but start at 0.5, 0.6 and 0.7 seconds, so
        // they land in turn at about 1.5, 1.6 and 1.7 seconds. All share y 2.18 and differ only in
        // x.
        iTween.MoveTo(GameObject.Find("CandyMachine1"), iTween.Hash("x", 2.18f, "y", 2.18f, "time", 1f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
        iTween.MoveTo(GameObject.Find("CandyMachine2"), iTween.Hash("x", -0.26f, "y", 2.18f, "time", 1f, "delay", 0.6f, "easetype", iTween.EaseType.easeOutBounce));
        // Only this last-starting tween has an oncomplete. Because it finishes last, CandysAl runs
        // only after all three machines have landed. iTween calls the method by name on this
        // gameObject, so renaming CandysAl breaks the hookup silently.
        iTween.MoveTo(GameObject.Find("CandyMachine3"), iTween.Hash("x", -2.33f, "y", 2.18f, "time", 1f, "delay", 0.7f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "CandysAl", "oncompletetarget", gameObject));
    }

	/// <summary>
	/// Runs once, from the third machine's tween callback. After it, presses can register and
	/// Update may check for completion.
	/// </summary>
	private void CandysAl()
	{
		for (int i = 1; i <= 3; i++)
		{
			GameObject.Find("CandyMachine" + i).GetComponent<tk2dButton>().enabled = true;
		}
		// Unity's default reparenting keeps world position, so each candy stays where it is. From
		// here on, the handlers' "islocal" moves and scales are measured in its cake's space,
		// which is why those target coordinates are small offsets.
		GameObject.Find("Candy1").transform.parent = GameObject.Find("Cake1").transform;
		GameObject.Find("Candy2").transform.parent = GameObject.Find("Cake2").transform;
		GameObject.Find("Candy3").transform.parent = GameObject.Find("Cake3").transform;
		// Setting this last means Update can act only after the buttons and the parenting are
		// ready.
		BtnsF = true;
	}

	/// <summary>
	/// Handles the first machine: counts the press, stops its effects, locks its button and drops
	/// Candy1 onto Cake1.
	/// </summary>
	private void Candy1Btn()
	{
		CandyPress++;
		// Removing ArrowEffect and stopping every iTween on the machine halts any hint animation.
		// The scale is then forced back to 1, because a scale tween stopped midway would leave the
		// machine at whatever size it had reached.
		Destroy(GameObject.Find("CandyMachine1").GetComponent<ArrowEffect>());
		iTween.Stop(GameObject.Find("CandyMachine1"));
		GameObject.Find("CandyMachine1").transform.localScale = new Vector3(1f, 1f, 1f);
		// Disabling this machine's button is what holds each machine to a single increment of
		// CandyPress. Without it, repeated presses could push the count past 3, and Update would
		// then never see exactly 3.
		GameObject.Find("CandyMachine1").GetComponent<tk2dButton>().enabled = false;
		// Scale and move run at the same time over 1 second. The candy grows from the zero scale
		// set in Start while bouncing to its resting spot on Cake1, given in local coordinates.
		iTween.ScaleTo(GameObject.Find("Candy1"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo(GameObject.Find("Candy1"), iTween.Hash("x", 0.0732348f, "y", -0.1553581f, "time", 1f, "islocal", true, "delay", 0f, "easetype", iTween.EaseType.easeOutBounce));
	}

	/// <summary>
	/// Same sequence as Candy1Btn for the second machine, with Candy2's resting offset on Cake2.
	/// </summary>
	private void Candy2Btn()
	{
		CandyPress++;
		Destroy(GameObject.Find("CandyMachine2").GetComponent<ArrowEffect>());
		iTween.Stop(GameObject.Find("CandyMachine2"));
		GameObject.Find("CandyMachine2").transform.localScale = new Vector3(1f, 1f, 1f);
		GameObject.Find("CandyMachine2").GetComponent<tk2dButton>().enabled = false;
		iTween.ScaleTo(GameObject.Find("Candy2"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo(GameObject.Find("Candy2"), iTween.Hash("x", 0.04208279f, "y", 0.1392427f, "time", 1f, "islocal", true, "delay", 0f, "easetype", iTween.EaseType.easeOutBounce));
	}

	/// <summary>
	/// Same sequence as Candy1Btn for the third machine, with Candy3's resting offset on Cake3.
	/// </summary>
	private void Candy3Btn()
	{
		CandyPress++;
		Destroy(GameObject.Find("CandyMachine3").GetComponent<ArrowEffect>());
		iTween.Stop(GameObject.Find("CandyMachine3"));
		GameObject.Find("CandyMachine3").transform.localScale = new Vector3(1f, 1f, 1f);
		GameObject.Find("CandyMachine3").GetComponent<tk2dButton>().enabled = false;
		iTween.ScaleTo(GameObject.Find("Candy3"), iTween.Hash("x", 1f, "y", 1f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo(GameObject.Find("Candy3"), iTween.Hash("x", -0.006276608f, "y", 0.15686f, "time", 1f, "islocal", true, "delay", 0f, "easetype", iTween.EaseType.easeOutBounce));
	}

	/// <summary>
	/// Checked every frame, but the body runs at most once per BtnsF setting, since it clears BtnsF
	/// itself.
	/// </summary>
	private void Update()
	{
		// Both parts are needed. The count shows all three candies were dropped, and BtnsF keeps
		// the block from repeating on later frames while CandyPress stays at 3.
		if (CandyPress == 3 && BtnsF)
		{
			GameObject.Find("Task").GetComponent<ParticleSystem>().Play();
			// The integer Random.Range excludes its upper bound, so this picks one of Front1 to
			// Front4 at random. Each needs an AudioSource.
			GameObject.Find("Front" + Random.Range(1, 5)).GetComponent<AudioSource>().Play();
			// Slides NextBtn to (3.8, 1.044131) with an elastic ease after half a second, so it
			// appears just after the particles and sound start.
			iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 3.8f, "y", 1.044131f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutElastic));
			BtnsF = false;
		}
	}

	/// <summary>
	/// Loads the scene at build index 9 by number. Reordering the build's scene list changes where
	/// this goes, and no caller appears in this class.
	/// </summary>
	private void NextScene()
	{
		Application.LoadLevel(9);
	}
}
