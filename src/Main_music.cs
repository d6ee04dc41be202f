using UnityEngine;

/// <summary>
/// 开始界面的背景音乐
/// </summary>
public class Main_music : MonoBehaviour
{
    public AudioSource Main_bg;

    public static Main_music instance_m;

    void Start()
    {
        instance_m = this;

        // Plays when the start screen starts, unless the sound is switched off.
        if (SoundsManager.isSoundPlay && !Main_bg.isPlaying)
        {
            Main_bg.volume = 1;

            Main_bg.Play();
        }
    }

    public void MainBg_sound_STOP()
    {
        if (Main_bg.isPlaying)
        {
            Main_bg.Stop();
        }
    }
}
