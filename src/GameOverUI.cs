/*
 * Fills the game-over labels from Player's static results each time the panel is enabled.
 */
using UnityEngine;

/// <summary>
/// 游戏结束
/// </summary>
public class GameOverUI : MonoBehaviour {
	public UILabel score_label;
	public UILabel hScore_label;
	public UILabel dis_label;
	public UILabel time_label;
	public UILabel coin_label;

    void OnEnable()
    {
        score_label.text = Player.getCurScore().ToString();
        hScore_label.text = Player.getHighScore().ToString();
        dis_label.text = Player.distance.ToString();
        time_label.text = showTime();
        coin_label.text = Player.coins.ToString();
    }

    public string showTime()
    {
        // Rounds to the nearest second, unlike MainGameUI.showTime which truncates, then pads each
        // part to two digits. 3725 s gives 01:02:05 and 59.6 s gives 00:01:00, and hours past 99
        // take three digits.
        int sec = (int)Mathf.Round(Player.time);
        string time_str; string time_min; string time_sec;
        if (sec / 3600 < 10) { time_str = "0" + sec / 3600; }
        else { time_str = "" + sec / 3600; }

        if (sec / 60 % 60 < 10) { time_min = "0" + sec / 60 % 60; }
        else { time_min = "" + sec / 60 % 60; }

        if (sec % 60 < 10) { time_sec = "0" + sec % 60; }
        else { time_sec = "" + sec % 60; }

        string time = time_str + ":" + time_min + ":" + time_sec;
        return time;
    }
}
