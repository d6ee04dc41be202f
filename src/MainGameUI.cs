/*
 * Drives the in-game panels from the static Player state. gameStart shows the ready countdown and
 * switches to normal play after four seconds. Update then refreshes the HUD each frame while play
 * runs. Pause and resume record the paused span and shift each active power-up's start time by it.
 * showIcon blinks each power-up icon as its 15 seconds run out. The rank list slides in and out
 * beside whichever of the pause or game-over panels is showing.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 游戏主界面GUI
/// </summary>
public class MainGameUI : MonoBehaviour {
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
	public UILabel coin_label;
    public UILabel speed_label;
	public GameObject hurtScreen;
	public GameObject itemIcon1;
	public GameObject itemIcon2;
	public GameObject itemIcon3;
	public GameObject touchTips;
    /// <summary>
    /// Set in Awake so other scripts can reach this component once their Start runs.
    /// </summary>
    public static MainGameUI instance;
    /// <summary>
    /// Latches true at the first touch in normal play and keeps the touch hint hidden from then on.
    /// </summary>
    bool isTips = false;
    string str_time = "";
    void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Every panel, icon and overlay starts hidden; gameStart later reveals the ready panel and the
    /// HUD.
    /// </summary>
    void Start () {
        // Fills the life bar from lives left, as Update does.
        life_Fill.fillAmount = Player.life * 0.333f; 
        itemIcon1.SetActiveRecursively(false);
        itemIcon2.SetActiveRecursively(false);
        itemIcon3.SetActiveRecursively(false);

		pausePanel.SetActiveRecursively(false);
		rankListPanel.SetActiveRecursively(false);
		gameOverPanel.SetActiveRecursively(false);
		readyPanel.SetActiveRecursively(false);
		touchTips.SetActiveRecursively(false);
        hurtScreen.SetActiveRecursively(false);
	}

	void onRateClick(){

    }

    void onMoreClick()
    {
        AdunionIns.Instance.ShowFullScreenAdCs("gamedefault");
    }

	/// <summary>
	/// Clears the pause span and saves coins before leaving for another scene.
	/// </summary>
	void onSelectClick(){
        Player.time_pause = 0;
        Player.savePlayerCoin();
        Application.LoadLevel(1);
	}

    void onMainClick(){
        Player.time_pause = 0;
        Player.savePlayerCoin();
        Application.LoadLevel(0);
    }

	/*
	 *获得大礼包
	 */
	void OnGetGift(){
        AdunionIns.Instance.ShowFullScreenAdCs("gamestart");
        Debug.Log("GET GIFT");
	}

	void onResumeClick(){
		Player.gameState = Constant.State_Normal;
		gameResurm();
	}

	/**
	 * 从排行榜返回
	 */ 
    void onRankBackClick()
    {
        if (Player.gameState == Constant.State_Pause){
	        pausePanel.SetActiveRecursively(true);
            iTween.MoveTo(pausePanel, iTween.Hash("islocal", true, "x", 0, "time", 0.5f));
		}
		else if(Player.gameState == Constant.State_Gameover){
			gameOverPanel.SetActiveRecursively(true);
            iTween.MoveTo(gameOverPanel, iTween.Hash("islocal", true, "x", 0, "time", 0.5f));
		}
        iTween.MoveTo(rankListPanel, iTween.Hash("islocal", true, "x",Constant.getRealWidth(), "time", 0.5f));
		rankListPanel.SetActiveRecursively( false );
	}

	/// <summary>
	/// The rank list is activated before its tween so it is visible while it slides to x 0; the
	/// current panel slides the same width off to the left.
	/// </summary>
	void onScoreClick(){
		rankListPanel.SetActiveRecursively(true);
        if (Player.gameState == Constant.State_Pause){
            iTween.MoveTo(pausePanel, iTween.Hash("islocal", true, "x",-Constant.getRealWidth(), "time", 0.5f));
		}
		else if(Player.gameState == Constant.State_Gameover){
            iTween.MoveTo(gameOverPanel, iTween.Hash("islocal", true, "x", -Constant.getRealWidth(), "time", 0.5f));
		}
        iTween.MoveTo(rankListPanel, iTween.Hash("islocal", true, "x", 0, "time", 0.5f));
	}

    void onPauseClick()
    {
        // Ignored when no lives remain.
        if (Player.life <= 0) return;
        Player.gameState = Constant.State_Pause; 
        gamePause();
        AdunionIns.Instance.ShowFullScreenAdCs("gamepause");
    }

    void onSoundClick()
    {
        // Toggles the flag and shows the music button's Background child when sound is on, or its
        // SlicedSprite child when off; All_Stop runs either way.
        SoundsManager.isSoundPlay = SoundsManager.isSoundPlay ? false : true;
        if (SoundsManager.isSoundPlay)
        {
            GameObject.Find("Music_Button").transform.FindChild("Background").gameObject.active = true;
            GameObject.Find("Music_Button").transform.FindChild("SlicedSprite").gameObject.active = false;
        }
        else if (!SoundsManager.isSoundPlay)
        {
            GameObject.Find("Music_Button").transform.FindChild("SlicedSprite").gameObject.active = true;
            GameObject.Find("Music_Button").transform.FindChild("Background").gameObject.active = false;
        }
        SoundsManager.instance.All_Stop();
    }

	public IEnumerator gameStart(){
        Debug.Log(Player.life);
        SoundsManager.instance.Ready_321_Sound();
        readyPanel.SetActiveRecursively(true);
        readyPanel.transform.localPosition = new Vector3(0, 0, 0);
        // Four seconds matches ReadyUI's four one-second steps.
        yield return new WaitForSeconds(4);
        mainGamePanel.SetActiveRecursively(true);

        itemIcon1.SetActiveRecursively(false);
        itemIcon2.SetActiveRecursively(false);
        itemIcon3.SetActiveRecursively(false);
		touchTips.SetActiveRecursively(false);
		hurtScreen.SetActiveRecursively(false);
        readyPanel.SetActiveRecursively(false);
        // The run clock starts only after the countdown, and the normal state lets Update drive
        // the HUD.
        Player.gameTime = Time.time;
        Player.gameState = Constant.State_Normal;
        SoundsManager.instance.Run_Sound();
	}

    void gamePause()
    {
        pausePanel.SetActiveRecursively(true);
        // Resetting the span lets Update count it up by deltaTime while paused, and showIcon
        // subtracts it to hold the icon timers roughly still.
        Player.time_pause = 0;
        Player.time_pause_start = Time.time;
    }

    void gameResurm()
    {
        pausePanel.SetActiveRecursively(false);
        // The span is recomputed from the recorded start, replacing the per-frame sum, and added
        // to each active power-up's start so its 15 s window skips the pause. A power-up started
        // at 100 and paused from 105 to 115 gets start 110, leaving 10 s on resume.
        Player.time_pause = Time.time - Player.time_pause_start;
        if (Player.powerup_invisible)
        {
            Player.powerupTime_yinshen = Player.powerupTime_yinshen + Player.time_pause;
        }
        if (Player.powerup_megnet)
        {
            Player.powerupTime_xitie = Player.powerupTime_xitie + Player.time_pause;
        }
        if (Player.powerup_invincible)
        {
            Player.powerupTime_jiasu = Player.powerupTime_jiasu + Player.time_pause;
        }
    }
    /**
     * 重新开始按钮
     */
    void onAgainClick(){
		// Player.resetGame restores run state; the HUD is blanked here until the next normal-play
		// Update refills it.
		Player.resetGame();
        gameOverPanel.SetActiveRecursively(false);
		left_Fill.fillAmount = 0;
		right_Fill.fillAmount = 0;
		life_Fill.fillAmount = 0;
		score_label.text = "";
		time_label.text = "";
		coin_label.text = "";
        speed_label.text = "";
    }

    void Update()
    {
        if (Player.gameState == Constant.State_Normal && !Player.isSleep)
        {
            showTime();
            if (Input.touchCount > 0) isTips = true;
            touchTips.SetActiveRecursively(isTips?false:true);
            // Displayed speed is getRatio() * 100 plus up to ±1 of jitter unless invincible, and
            // both bars fill by speed / 320; a ratio of 1.6 gives about 160 and fills of 0.5.
            float _speed = Player.getRatio() * 100 + (Player.invincible ? 0 : Random.Range(-1.0f, 1.0f));
            float _ratio = _speed / 320f;
            left_Fill.fillAmount = _ratio;
            right_Fill.fillAmount = _ratio;
            // Each life is a third of the bar, so three lives fill it to 0.999.
            life_Fill.fillAmount = Player.life * 0.333f;
            score_label.text = Player.getCurScore().ToString();
            time_label.text = str_time;
            coin_label.text = "x" + Player.coins;
            speed_label.text = Mathf.Round(_speed).ToString();
        }
        if (Player.gameState == Constant.State_Pause)
        {
            // Counts the paused span frame by frame for showIcon; gameResurm later replaces it
            // with the measured span.
            Player.time_pause += Time.deltaTime;
        }

        showIcon();
    }

    /// <summary>
    /// Toggles between pause and normal play, and does nothing in other states.
    /// </summary>
    public void onEscClick()
    {

        if (Player.gameState == Constant.State_Pause)
        {
            onResumeClick();
        }
        else if(Player.gameState == Constant.State_Normal)
        {
            onPauseClick();
        }
    }

    public void gameOver()
    {
        Player.gameState = Constant.State_Gameover;
        gameOverPanel.SetActiveRecursively(true);
    }
    /// <summary>
    /// 显示持续时间
    /// </summary>
    public void showIcon()
    {

        // Elapsed seconds since each power-up began. While paused the paused span is subtracted,
        // and in states other than pause or normal these stay 0.
        float powerupTime = 0;
        float powerupTime_xitie = 0;
        float powerupTime_jiasu = 0;
        if (Player.gameState == Constant.State_Pause)
        {
            powerupTime = Time.time - Player.powerupTime_yinshen - Player.time_pause;
            powerupTime_xitie = Time.time - Player.powerupTime_xitie - Player.time_pause;
            powerupTime_jiasu = Time.time - Player.powerupTime_jiasu - Player.time_pause;
        }
        if (Player.gameState == Constant.State_Normal)
        {
            powerupTime = Time.time - Player.powerupTime_yinshen;
            powerupTime_xitie = Time.time - Player.powerupTime_xitie;
            powerupTime_jiasu = Time.time - Player.powerupTime_jiasu;
        }
        // A start time of 0 marks the power-up inactive. Within 15 s the icon shows during [0,11),
        // [12,13] and (14,15], so it blinks off twice before expiry. Past 15 s, or at 0 elapsed
        // outside play, the icon is hidden and the start time is cleared so later frames skip it.
        if (Player.powerupTime_yinshen != 0)
        {
            if (powerupTime > 0 && powerupTime <= 15)
            {
                if ((powerupTime > 14 && powerupTime <= 15) || (powerupTime >= 12 && powerupTime <= 13) || (powerupTime >= 0 && powerupTime < 11))
                {
                    itemIcon1.SetActiveRecursively(true);
                }
                else
                {
                    itemIcon1.SetActiveRecursively(false);
                } 
            }
            else
            {
                itemIcon1.SetActiveRecursively(false);
                Player.powerupTime_yinshen = 0f;
            }
        }

        if (Player.powerupTime_xitie != 0)
        {
            if (powerupTime_xitie > 0 && powerupTime_xitie <= 15)
            {
                if ((powerupTime_xitie > 14 && powerupTime_xitie <= 15) || (powerupTime_xitie >= 12 && powerupTime_xitie <= 13) || (powerupTime_xitie >= 0 && powerupTime_xitie < 11))
                {
                    itemIcon2.SetActiveRecursively(true);
                }
                else
                {
                    itemIcon2.SetActiveRecursively(false);
                }
            }
            else
            {
                itemIcon2.SetActiveRecursively(false);
                Player.powerupTime_xitie = 0f;
            }
        }

        if (Player.powerupTime_jiasu != 0)
        {
            if (powerupTime_jiasu > 0 && powerupTime_jiasu <= 15)
            {
                if ((powerupTime_jiasu > 14 && powerupTime_jiasu <= 15) || (powerupTime_jiasu >= 12 && powerupTime_jiasu <= 13) || (powerupTime_jiasu >= 0 && powerupTime_jiasu < 11))
                {
                    itemIcon3.SetActiveRecursively(true);
                }
                else
                {
                    itemIcon3.SetActiveRecursively(false);
                }
            }
            else
            {
                itemIcon3.SetActiveRecursively(false);
                Player.powerupTime_jiasu = 0f;
            }
        }
    }

    /// <summary>
    /// Truncates to whole seconds and builds HH:MM:SS with zero padding into str_time; 125.9 s
    /// gives 00:02:05.
    /// </summary>
    public void showTime()
    {
        int sec = (int)Player.time;
        string time_str; string time_min; string time_sec;
        if (sec / 3600 < 10) { time_str = "0" + sec / 3600; }
        else { time_str = "" + sec / 3600; }

        if (sec / 60 % 60 < 10) { time_min = "0" + sec / 60 % 60; }
        else { time_min = "" + sec / 60 % 60; }

        if (sec % 60 < 10) { time_sec = "0" + sec % 60; }
        else { time_sec = "" + sec % 60; }
        str_time = time_str + ":" + time_min + ":" + time_sec;
    }
}
