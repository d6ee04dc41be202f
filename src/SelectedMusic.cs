using UnityEngine;

public class SelectedMusic : MonoBehaviour
{
    public AudioSource Sele_bg;

    public static SelectedMusic instance_s;

    void Awake()
    {

        // instance_s is set in Awake, so it is there for every other script's Start.
        instance_s = this;

    }

    public void SeleBg_sound()
    {
        // The global sound switch stops new playback but does not stop a clip that is already
        // playing.
        if (SoundsManager.isSoundPlay == false)
        {

            return;

        }



        //判断播放器的播放状态

        if (Sele_bg.isPlaying)
        {
            //如果播放器正在播放就直接返回
            return;
        }

        //如果没有播放，则将音量调为1，播放
        Sele_bg.volume = 1;

        // Played only when not already playing, so repeated calls do not restart the music.
        Sele_bg.Play();
    }

    public void SeleBg_sound_STOP()
    {

        if (Sele_bg.isPlaying)
        {

            Sele_bg.Stop();

        }
    }


}
