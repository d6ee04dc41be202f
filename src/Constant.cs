/*
 * Holds shared tags, game state codes, speed limits and language folders, plus a screen width
 * scaled to the 480 by 800 design.
 */
using UnityEngine;

/// <summary>
/// 常量
/// </summary>
public class Constant {
	public static string Player = "Player";
	public static int State_Pause = 0;
	public static int State_Normal = 1;
	public static int State_Gameover = 2;
	public static int State_Ready = 3;

    public static int MaxSpeed = 250;
    public static int PLAYR_SPEED = 150;

    //语言版本
    public static string ENGLISH = "en/";
    public static string CHINESE = "zh/";
    public static string CUR_LANGUAGE = ENGLISH;

    private static float designWidth = 480;
    private static float designHeight = 800;
    //屏幕宽度，适配不同尺寸的手机屏幕
    public static float getRealWidth()
    {
	    // Multiplies the width by 800/480, so a 480-pixel screen gives 800; panels slide this far
	    // to leave view.
	    return Screen.width * designHeight/designWidth;
    }
}
