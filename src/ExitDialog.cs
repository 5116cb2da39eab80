using UnityEngine;

/// <summary>
/// 退出提示
/// </summary>
public class ExitDialog : MonoBehaviour {

	/// <summary>
	/// Slides the dialog in once per press of Escape; position (0,0,0) is on screen.
	/// </summary>
	void Update () {
	if (Input.GetKeyDown (KeyCode.Escape)){
			iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(0,0,0),"easeType",iTween.EaseType.easeOutQuad,"time",0.3f,"oncomplete",string.Empty,"oncompletetarget",gameObject));
		GameManager.Instance.b_ExitDialogEnable=true;
		}
	}
	//退出
	void BtnYes(){
		Application.Quit();
		}
	//继续
	void BtnNo(){
			GameManager.Instance.b_ExitDialogEnable=false;
			// Moving to x=10 slides the dialog back off screen.
			iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(10,0,0),"easeType",iTween.EaseType.easeOutQuad,"time",0.3f,"oncomplete",string.Empty,"oncompletetarget",gameObject));
	}
}
