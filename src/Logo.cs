/*
 * Plays an intro as a chain of iTween callbacks, each naming the next method as its oncomplete on
 * this object: "Kids", "Fun" and "Studio" scale in elastically in turn, then the hat sprite
 * animation plays. When the animation ends, "MainMenu" slides to the origin over one second, and
 * MainMenu.StartMenuObjects takes over. Nothing runs until StartLogo is called.
 */
using UnityEngine;

public class Logo : MonoBehaviour
{
	void Start ()
	{
	}

	public void StartLogo ()
	{
		iTween.ScaleTo (GameObject.Find ("Kids"), iTween.Hash ("x", 1f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic,
			"oncomplete", "ScaleFun", "oncompletetarget", gameObject));
	}

	void ScaleFun ()
	{
		iTween.ScaleTo (GameObject.Find ("Fun"), iTween.Hash ("x", 1f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic,
			"oncomplete", "ScaleStudio", "oncompletetarget", gameObject));
	}

	void ScaleStudio ()
	{
		iTween.ScaleTo (GameObject.Find ("Studio"), iTween.Hash ("x", 1f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.easeOutElastic,
			"oncomplete", "AnimHat", "oncompletetarget", gameObject));

	}

	void AnimHat ()
	{
		GameObject.Find ("HatAnim").GetComponent<tk2dSpriteAnimator> ().Play ();
		GameObject.Find ("HatAnim").GetComponent<tk2dSpriteAnimator> ().AnimationCompleted = LoadNextObject;
	}

	/// <summary>
	/// The parameters match tk2d's AnimationCompleted delegate; neither is used.
	/// </summary>
	void LoadNextObject (tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
	{
			iTween.MoveTo (GameObject.Find ("MainMenu"), iTween.Hash ("position", new Vector3 (0, 0, 0), "easeType", iTween.EaseType.linear, "time", 1f, 
			"oncomplete", "StartMenu", "oncompletetarget", gameObject));
	}

	void StartMenu ()
	{
		GameObject.Find ("MenuObj").GetComponent<MainMenu> ().StartMenuObjects ();
	}
}
