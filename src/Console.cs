/*
 * Writes debug text and a frame rate to the GUIText on the object named Debug, and does nothing
 * when no such object exists.
 */
using UnityEngine;
/**
 * Debug打印类
 */
public class Console : MonoBehaviour
{
   
    private GameObject _gameObejct;
	
	void Start () {
                                                                
       
	}
	
	void Update () {
       
        printFrame();
	}
	/**
 * 打印 log至debug
 */
    public static void print(string log)
    {
        if (GameObject.Find("Debug"))
        {
            GameObject.Find("Debug").guiText.text = log;
        }
    }

    static float frames = 0;
    static float timeleft = 0;
    static float accum = 0;
    /**
     * 打印fps到界面
     */ 
    public static float printFrame()
    {
        float fps =0;
        timeleft -= Time.deltaTime;
        accum += Time.timeScale / Time.deltaTime;
        ++frames;
         // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0)
        {
            // display two fractional digits (f2 format)
             fps = accum / frames;
            if (GameObject.Find("Debug"))
            {
                GameObject.Find("Debug").guiText.text = "" + fps.ToString("f2");
            }
            timeleft = 0.5f;
            accum = 0.0f;
            frames = 0;
        }
        return fps;
    }
}
