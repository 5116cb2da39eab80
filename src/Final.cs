/*
 * Dresses the finished scene from GameManager state: it picks the kid's face and eye sprites,
 * picks the cake sprite from CakeSelect, plays the particle effect and two randomly chosen sounds,
 * shows a Chartboost ad, and slides the home, replay and rate buttons in 0.1 s apart. home and
 * replay first run rep to clear the shared step flags, then load scene 0 or scene 1.
 */
using UnityEngine;

/// <summary>
/// 完成面板动画
/// </summary>

public class Final : MonoBehaviour {

	// Use this for initialization
	void Start () {
		//改变宝宝脸部及配饰
		GameObject.Find("Kid").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Kid").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Kid"+GameManager.Instance.kid));
		// The eyes use the same kid index as the face, so kid 2 gives the sprites "Kid2" and
		// "Eye2".
		GameObject.Find("Eyes").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Eyes").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Eye"+GameManager.Instance.kid));
		//显示蛋糕
		if(GameManager.Instance.CakeSelect==1){GameObject.Find("Cake").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Cake").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Cake1"));}
		// When CakeSelect is outside 1–4, none of these branches runs and the Cake sprite stays as
		// it is.
		if(GameManager.Instance.CakeSelect==2){GameObject.Find("Cake").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Cake").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Cake2"));}
		if(GameManager.Instance.CakeSelect==3){GameObject.Find("Cake").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Cake").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Cake3"));}
		if(GameManager.Instance.CakeSelect==4){GameObject.Find("Cake").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("Cake").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("Cake4"));}
		//显示礼花
		GameObject.Find("Task").GetComponent<ParticleSystem>().Play();
		// Random.Range with int arguments leaves out the upper bound, so this picks one of
		// Task1–Task5, and the next line picks one of Front1–Front4.
		GameObject.Find("Task"+Random.Range(1,6)).GetComponent<AudioSource>().Play();
		GameObject.Find("Front"+Random.Range(1,5)).GetComponent<AudioSource>().Play();
		//调用Chartboost
		TsAdsManager.ShowChartboost();
		//按钮动画
		//home滑出
		iTween.MoveTo(GameObject.Find("HomeBtn"),iTween.Hash("x",-3.67035f,"y",0.81f,"time",0.5f,"delay",0.5f,"easetype",iTween.EaseType.easeOutElastic));
		//replay滑出
		iTween.MoveTo(GameObject.Find("ReplayBtn"),iTween.Hash("x",-3.67035f,"y",-0.73f,"time",0.5f,"delay",0.6f,"easetype",iTween.EaseType.easeOutElastic));
		//rate滑出
		iTween.MoveTo(GameObject.Find("RateBtn"),iTween.Hash("x",-3.67035f,"y",-2.33f,"time",0.5f,"delay",0.7f,"easetype",iTween.EaseType.easeOutElastic));	
	}
	
	void home(){
		// The step flags are cleared before LoadLevel, so the scene that loads starts with all of
		// them false.
		rep();
		Application.LoadLevel(0);
	}
	
	void replay(){
		rep();
		Application.LoadLevel(1);
	}
	
	void rate(){
		TsAdsManager.RateUs();
	}
	
	/// <summary>
	/// Sets all eight step flags on GameManager back to false.
	/// </summary>
	void rep(){
		//确定游戏到第几步
		GameManager.Instance.RibnRect=false;
		GameManager.Instance.MainBowl=false;
		GameManager.Instance.BigBowl=false;
		GameManager.Instance.MiddleBowl=false;
		GameManager.Instance.SmallBowl=false;
		GameManager.Instance.BowlLayer=false;
		GameManager.Instance.SpoonBaking1=false;
		GameManager.Instance.SpoonBaking2=false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
