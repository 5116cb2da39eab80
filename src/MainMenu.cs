/*
 * Shows the intro only on the first scene load. While the GameManager flag is false, it sets the
 * flag and hands off to the logo sequence, which calls StartMenuObjects later. On every later load
 * it snaps "MainMenu" to the origin and starts the menu at once.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	void Start ()
	{
		Screen.fullScreen = false;

		if (!GameManager.Instance.b_IsFirstTime) {
			GameManager.Instance.b_IsFirstTime = true;
			GameObject.Find ("LogoObject").GetComponent<Logo> ().StartLogo ();
		} else {
			GameObject.Find ("MainMenu").transform.position = new Vector2 (0, 0);
			StartMenuObjects ();
		}
	}

	public void StartMenuObjects ()
	{
		// Move's last argument names the method called here when the title's bounce ends.
		Move ("Title", -2.263481f, 0.9655753f, 1f, 0.5f, "BtnsM");
	}

	void BtnsM ()
	{
		// The 0.1 and 0.2 delays make the two buttons slide in one after the other.
		Move2 ("PlayBtn", -3.379542f, -2.076593f, 1f, 0.1f);
		Move2 ("RateBtn", -1.77f, -2.076593f, 1f, 0.2f);
	}

	void Move (string ObjectName, float x, float y, float time, float delay, string FunctionN)
	{
		iTween.MoveTo (GameObject.Find (ObjectName),
			iTween.Hash ("x", x, "y", y, "time", time, "delay", delay, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", FunctionN, "oncompletetarget", gameObject));
	}

	void Move2 (string Object2Name, float x, float y, float time, float delay)
	{
		iTween.MoveTo (GameObject.Find (Object2Name),
			iTween.Hash ("x", x, "y", y, "time", time, "delay", delay, "easetype", iTween.EaseType.easeOutElastic));
	}

	void Play ()
	{
		Application.LoadLevel (1);
	}

	void Rate ()
	{
		TsAdsManager.RateUs ();
	}

	void Update ()
	{
		// Set again every frame so the screen stays in landscape.
		Screen.orientation = ScreenOrientation.Landscape;
	}
}
