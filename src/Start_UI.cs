/*
 * Runs the start screen. On load it sets up the ad instance, shows a banner, and after a short
 * delay shows a full-screen ad. Click handlers switch between the welcome, score and exit panels,
 * request full-screen ads under different keys, load scene 1, or stop the music and quit.
 */
using UnityEngine;
using System.Collections;

public class Start_UI : MonoBehaviour
{

	public GameObject welcomepanel;
	public GameObject scorepanel;
	public GameObject exitpanel;
	
	/// <summary>
	/// Awake runs before Start, so the ad instance is set up before any ad request in Start.
	/// </summary>
	void Awake()
	{
		AdunionIns.Instance.InitAdunionInsCs();
	}

	void Start()
	{
		AdunionIns.Instance.ShowBannerAdCs(7);

		StartCoroutine(showAdsOnGameStart());
		GameConfig.getLocalConfig();
	}

	IEnumerator showAdsOnGameStart()
	{
		// StartCoroutine returns at this yield, so getLocalConfig runs first and the ad comes 0.1
		// s later.
		yield return new WaitForSeconds(0.1f);
		AdunionIns.Instance.ShowFullScreenAdCs("gamestart");
	}

	//player start the run
	void OnPlayClick()
	{
		Main_music.instance_m.MainBg_sound_STOP();
		print("GO 2");
		
		Application.LoadLevel(1);
	}
	
	//click the score button
	void OnScoreClick()
	{
		welcomepanel.SetActiveRecursively(false);
		scorepanel.SetActiveRecursively(true);
		iTween.MoveTo(scorepanel,iTween.Hash("islocal",true,"x",0,"time",0.5f));
	}
	
	
	
	//click the back button
	void OnScoreBackClick()
	{
		welcomepanel.SetActiveRecursively(true);
		// The panel slides out to the right but stays active, and only the welcome panel is
		// re-enabled.
		iTween.MoveTo(scorepanel,iTween.Hash("islocal",true,"x",Constant.getRealWidth(),"time",0.5f));
	}
	
	void OnBaoxiangClick()
	{
		AdunionIns.Instance.ShowFullScreenAdCs("gamestart");
	}
	
	void OnMoreGameClick()
	{
		AdunionIns.Instance.ShowFullScreenAdCs("gamedefault");
	}
	
	
	//click the exit button
	void ShowConfirmExit()
	{
		AdunionIns.Instance.ShowFullScreenAdCs("gameexit");
		exitpanel.SetActiveRecursively(true);
	}
	
	void OnExitBackClick()
	{
		exitpanel.SetActiveRecursively(false);
	}

	void OnConfirmExitClick()
	{
		Main_music.instance_m.MainBg_sound_STOP();
		GameConfig.QuitGame();
	}
	
	void OnRateClick()
	{
		AdunionIns.Instance.ShowFullScreenAdCs("gamedetail");
	}
}
