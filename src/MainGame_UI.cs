/*
 * Drives the in-race HUD and the pause, rank-list and game-over panels, reading and writing the
 * static Player state each frame. gameStart runs a four-second ready countdown, then sets the
 * state to normal. Update refreshes gauges and labels only while the state is normal and the
 * player is not asleep, and refreshes the power-up icons every frame. Pausing records a start
 * time. Resuming adds the paused span to each active power-up's start time, so their 15-second
 * windows don't run out during the pause.
 */
using UnityEngine;
using System.Collections;

public class MainGame_UI : MonoBehaviour {
	public GameObject mainGamePanel;
	public GameObject pausePanel;
	public GameObject rankListPanel;
	public GameObject gameOverPanel;
	public GameObject readyPanel;
	public UIFilledSprite left_Fill;
	public UIFilledSprite right_Fill;
	public UIFilledSprite life_Fill;
	
	public UILabel score_label;
	public UILabel time_label;
	public UILabel dis_label;
	public UILabel coin_label;
	public UILabel speed_label;
	
	public GameObject itemIcon1;
	public GameObject itemIcon2;
	public GameObject itemIcon3;
	public GameObject arrow;
	
	public GameObject touchTips;

	/// <summary>
	/// Becomes true at the first touch during normal play and is never cleared, so the touch tips
	/// stay hidden from then on.
	/// </summary>
	private bool isTips;
	public static  MainGame_UI instance;
	
	private string str_time = string.Empty;
	void Awake ()
	{
		instance = this;
	}
	// Use this for initialization
	void Start () {
		// Three lives fill the bar: life 3 gives 0.999, life 1 gives 0.333.
		life_Fill.fillAmount = Player.life * 0.333f;
		itemIcon1.SetActiveRecursively(false);
		itemIcon2.SetActiveRecursively(false);
		itemIcon3.SetActiveRecursively(false);
		pausePanel.SetActiveRecursively(false);
		rankListPanel.SetActiveRecursively(false);
		gameOverPanel.SetActiveRecursively(false);
		readyPanel.SetActiveRecursively(false);
		touchTips.SetActiveRecursively(false);
		
	}
	
	void onRateClick()
	{	
	}
	
	void onMoreClick()
	{
	}
	
	/// <summary>
	/// Raises the select click event.
	/// </summary>
	void OnSelectClick ()
	{
		// Clears the pause span and saves coins before loading another scene, as OnMenuClick also
		// does.
		Player.time_pause = 0;
		Player.savePlayerCoin();
		Application.LoadLevel(1);
	}
	/// <summary>
	///  回到主菜单选择
	/// </summary>
	void OnMenuClick ()
	{
		Player.time_pause = 0;
		Player.savePlayerCoin();
		Application.LoadLevel(0);
	}
	/// <summary>
	///  礼品
	/// </summary>
	void OnGetGift (){
		AdunionIns.Instance.ShowFullScreenAdCs("gamestart");
		Debug.Log("GET GIFT");
	}
	
	void OnResumeClick()
	{
		Player.gameState = Constant.State_Normal;
		gameResurm();
	}
	
	void OnScoreBackClick()
	{
		if(Player.gameState == Constant.State_Pause)
		{
			pausePanel.SetActiveRecursively(true);
			iTween.MoveTo(pausePanel,iTween.Hash("islocal",true, "x",0, "time",0.5f));
		}else if(Player.gameState ==Constant.State_Gameover)
		{
			gameOverPanel.SetActiveRecursively(true);
			iTween.MoveTo(gameOverPanel,iTween.Hash("islocal",true, "x",0, "time",0.5f));
		}
		// The rank list slides right by one screen width while the panel that opened it slides
		// back to x 0.
		iTween.MoveTo(rankListPanel,iTween.Hash("islocal",true, "x",Constant.getRealWidth(), "time",0.5f));
		rankListPanel.SetActiveRecursively(false);
	}
	
	void OnScoreClick()
	{
		// The current pause or game-over panel slides left by one screen width as the rank list
		// slides in to x 0; in any other state only the rank list moves.
		rankListPanel.SetActiveRecursively(true);
		if(Player.gameState == Constant.State_Pause)
		{
			iTween.MoveTo(pausePanel,iTween.Hash("islocal",true, "x",-Constant.getRealWidth(), "time",0.5f));
		}else if(Player.gameState == Constant.State_Gameover)
		{
		iTween.MoveTo(gameOverPanel,iTween.Hash("islocal",true, "x",-Constant.getRealWidth(), "time",0.5f));
		}
		iTween.MoveTo(rankListPanel,iTween.Hash("islocal",true, "x",0, "time",0.5f));
	}
	
	void OnPauseClick ()
	{
		// Pausing is ignored once the player has no lives left.
		if(Player.life <= 0)
		{
			return;
		}
		Player.gameState = Constant.State_Pause;
		gamePause();
		AdunionIns.Instance.ShowFullScreenAdCs("gamepause");
	}
	
	void OnSoundClick()
	{
		SoundsManager.isSoundPlay = SoundsManager.isSoundPlay?false:true;
		SoundsManager.instance.All_Stop();
	}
	void gamePause(){
		pausePanel.SetActiveRecursively(true);
		Player.time_pause = 0f;
		// Marks the pause start; gameResurm measures the whole pause against this time.
		Player.time_pause_start = Time.time;
	}
	
	void gameResurm()
	{
		pausePanel.SetActiveRecursively(false);
		// Replaces the per-frame total from Update with the full paused span. Adding it to each
		// active power-up's start time pushes back its expiry: a magnet started at 100 s, with a 5
		// s pause, now counts from 105 s.
		Player.time_pause = Time.time - Player.time_pause_start;
		if(Player.powerup_invisible)
		{
			Player.powerupTime_yinshen +=Player.time_pause;
		}
		if(Player.powerup_megnet)
		{
			Player.powerupTime_xitie +=Player.time_pause;
		}
        if (Player.powerup_invincible)
        {
            Player.powerupTime_jiasu += Player.time_pause;
        }
	}
	
	void OnAgainClick()
	{
		// The HUD stays blank until Update writes it again in the normal, awake state.
		Player.resetGame();
		gameOverPanel.SetActiveRecursively(false);
		left_Fill.fillAmount = 0;
		right_Fill.fillAmount = 0;
		life_Fill.fillAmount = 0;
		score_label.text = string.Empty;
		time_label.text = string.Empty;
		dis_label.text =	string.Empty;
		coin_label.text = string.Empty;
		speed_label.text =	string.Empty;
	}
	 	// Update is called once per frame
	void Update () {
		
		if(Player.gameState == Constant.State_Normal && !Player.isSleep)
		{
			showTime();
			if(Input.touchCount > 0)
			{
				isTips = true;
				
			}
			touchTips.SetActiveRecursively(!isTips);
			// The gauge value is getRatio times 100, plus up to ±1 of random jitter unless the
			// player is invincible. Dividing by 320 maps it to a fill fraction. A getRatio of 1.6
			// gives 160, a ratio of 0.5, half-filled bars and an arrow angle of -0.5*150+90 = 15
			// degrees. A ratio of 0 points the arrow at 90.
			float var = (Player.getRatio()*100 + ((Player.invincible?0:Random.Range(-1f,1f))));
			float ratio =var/320;
			arrow.transform.localEulerAngles = new Vector3(arrow.transform.eulerAngles.x,
				arrow.transform.eulerAngles.y,-(ratio)*150 +90);
			left_Fill.fillAmount = ratio;
			right_Fill.fillAmount = ratio;
			life_Fill.fillAmount = Player.life * 0.333f;
			
			score_label.text = Player.getCurScore().ToString();
			time_label.text = str_time;
			
			dis_label.text = Player.distance.ToString();
			coin_label.text = "x"+Player.coins;
			// The speed readout is the unscaled gauge value, jitter included, rounded to a whole
			// number.
			speed_label.text = Mathf.Round(var)+"";
		}
		if(Player.gameState == Constant.State_Pause)
		{
			// Lets showIcon subtract the time spent paused so far.
			Player.time_pause += Time.deltaTime;
		}
		
		//游戏暂停 或者开始游戏
		showIcon();
	}
	
	public void onEscClick()
	{
		// Escape toggles pause; game over and other states are ignored.
		if(Player.gameState == Constant.State_Pause){
			OnResumeClick();
		}else if(Player.gameState == Constant.State_Normal)
		{
			OnPauseClick();
		}
	}
	
	public IEnumerator gameStart()
	{
		SoundsManager.instance.Ready_321_Sound();
		readyPanel.SetActiveRecursively(true);
		readyPanel.transform.localPosition = new Vector3(0,0,0);
		yield return new WaitForSeconds(4);
		mainGamePanel.SetActiveRecursively(true);
		itemIcon1.SetActiveRecursively(false);
		itemIcon2.SetActiveRecursively(false);
		itemIcon3.SetActiveRecursively(false);
		touchTips.SetActiveRecursively(false);
		readyPanel.SetActiveRecursively(false);
		Player.gameTime = Time.time;
		Player.gameState = Constant.State_Normal;
		SoundsManager.instance.Run_Sound();
	}
	
	public void gameOver()
	{
		Player.gameState = Constant.State_Gameover;
		gameOverPanel.SetActiveRecursively(true);
	}
	
	public void showIcon()
	{
		float time1 = 0;
		float time2 = 0;
		float time3 = 0;
		//游戏暂停
		if(Player.gameState == Constant.State_Pause)
		{
			// While paused, subtracting the pause time keeps the elapsed power-up time from
			// advancing. In any other state, such as game over, all three times stay 0, which
			// falls to the else branches below and clears any running power-up.
			time1 = Time.time - Player.powerupTime_yinshen - Player.time_pause;
			time2 = Time.time - Player.powerupTime_xitie - Player.time_pause;
			time3 = Time.time - Player.powerupTime_jiasu - Player.time_pause;
		}
		//游戏开始
		if(Player.gameState == Constant.State_Normal)
		{
			time1 = Time.time - Player.powerupTime_yinshen;
			time2 = Time.time - Player.powerupTime_xitie;
			time3 = Time.time - Player.powerupTime_jiasu;
		}
		if(Player.powerupTime_yinshen!=0)
		{
			// Each power-up lasts 15 seconds from its start time. Its icon shows for the first 11
			// seconds, then blinks: hidden from 11 to 12 and from 13 to 14, shown from 12 to 13
			// and from 14 to 15. Past 15 s, or at 0 or below, the icon hides and the start time
			// resets to 0, which skips these checks until it is set again.
			if(time1 > 0 && time1 <= 15)
			{
				if((time1 > 14 && time1 <= 15) ||(time1 >= 12 && time1 <= 13) ||(time1 >= 0 && time1 < 11))
				{
					itemIcon1.SetActiveRecursively(true);
				}else{
					itemIcon1.SetActiveRecursively(false);
				}
			}
			else {
				itemIcon1.SetActiveRecursively(false);
				Player.powerupTime_yinshen = 0;
			}
		}
		if(Player.powerupTime_xitie!=0)
		{
			if(time2 > 0 && time2 <= 15)
			{
				if((time2 > 14 && time2 <= 15) ||(time2 >= 12 && time2 <= 13) ||(time2 >= 0 && time2 < 11))
				{
					itemIcon2.SetActiveRecursively(true);
				}else{
					itemIcon2.SetActiveRecursively(false);
				}
			}else {
				itemIcon2.SetActiveRecursively(false);
				Player.powerupTime_xitie = 0;
			}
		}
		if(Player.powerupTime_jiasu!=0)
		{
			if(time3 > 0 && time3 <= 15)
			{
				if((time3 > 14 && time3 <= 15) ||(time3 >= 12 && time3 <= 13) ||(time3 >= 0 && time3 < 11))
				{
					itemIcon3.SetActiveRecursively(true);
				}else{
					itemIcon3.SetActiveRecursively(false);
				}
			}else {
				itemIcon3.SetActiveRecursively(false);
				Player.powerupTime_jiasu = 0;
			}
		}
		
	}
	
	
	
	/// <summary>
	/// Formats Player.time as zero-padded HH:MM:SS into str_time, which Update copies into the
	/// label. For example, 3725.9 truncates to 3725, giving 01:02:05. Hours don't wrap, so 100
	/// hours prints as 100.
	/// </summary>
	public void showTime()
	{
		string str_h;
		string str_m;
		string str_s;
		int time_temp = (int)(Player.time);
		if(time_temp/(3600)<10)
		{
			str_h ="0"+time_temp/(3600);
		}else{
			str_h = string.Empty + time_temp/(3600);
		}
		if((time_temp/(60))%60<10)
		{
			str_m ="0"+(time_temp/(60))%60;
		}else{
			str_m = string.Empty + (time_temp/(60))%60;
		}
		if(time_temp%60<10)
		{
			str_s ="0"+time_temp%60;
		}else{
			str_s = string.Empty + time_temp%60;
		}
		
		str_time = str_h+":"+str_m+":"+str_s;
	}
	
}
