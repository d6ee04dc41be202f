/*
 * Handles the start screen. Awake starts the ad service, shows its startup ads and loads local
 * config through GameConfig. The buttons then slide the score panel in and out, confirm exit, or
 * stop the music and load level 1 after 0.2 s.
 */
using UnityEngine;
using System.Collections;


/// <summary>
/// 开始界面按钮控制
/// </summary>
public class StartUI : MonoBehaviour {

    public GameObject welcomePanel;
    public GameObject exitPanel;
    public GameObject scorePanel;

    void Awake()
    {
        AdunionIns.Instance.InitAdunionInsCs();
        AdunionIns.Instance.ShowFullScreenAdCs("gamestart");
        AdunionIns.Instance.ShowBannerAdCs(7);

        GameConfig.getLocalConfig();    //初始化本地数据
    }

    void onRankBackClick()
    {
        // Sliding by getRealWidth moves the score panel a full scaled width to the right, and
        // onScoreClick sends the welcome panel the same distance left.
        iTween.MoveTo(welcomePanel, iTween.Hash("islocal", true, "x", 0, "time", 0.5f));
        iTween.MoveTo(scorePanel, iTween.Hash("islocal", true, "x", Constant.getRealWidth(), "time", 0.5f));
    }

    void onScoreClick()
    {
        scorePanel.SetActiveRecursively(true);
        iTween.MoveTo(scorePanel, iTween.Hash("islocal", true, "x", 0, "time", 0.5f));
        iTween.MoveTo(welcomePanel, iTween.Hash("islocal", true, "x", -Constant.getRealWidth(), "time", 0.5f));
    }

    /**
     * 进入游戏
     */
    IEnumerator onPlayClick()
    {
        Main_music.instance_m.MainBg_sound_STOP();
        print("GO 2");
        yield return new WaitForSeconds(0.2f);
        Application.LoadLevel(1);
    }

    //退出判断
    void showConfirmExit()
    {
        AdunionIns.Instance.ShowFullScreenAdCs("gameexit");
        exitPanel.SetActiveRecursively(true);
    }

    //大礼包
    void OnShowGift()
    {
        AdunionIns.Instance.ShowFullScreenAdCs("gamestart");
        Debug.Log("GIFT");
    }

    void onExitClick()
    {
        Main_music.instance_m.MainBg_sound_STOP();
        GameConfig.QuitGame();
    }

    void onCancelBtnClick()
    {
        exitPanel.SetActiveRecursively(false);
    }

    void onRateBtnClick()
    {
        // Rate quits as well, like onExitClick but without stopping the music.
        GameConfig.QuitGame();
    }

    void onMoreGameClick()
    {
    }

    void onGetFreeBtnClick()
    {
    }
}
