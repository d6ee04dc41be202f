/*
 * Holds the game's audio sources behind a static instance that other scripts reach as
 * SoundsManager.instance. Each play method returns at once when isSoundPlay is false. All but the
 * coin sound also return when their source is already playing, so repeated calls from per-frame
 * code don't restart the clip. The stop methods skip the isSoundPlay check, so sounds can still be
 * stopped after sound is switched off.
 */
using UnityEngine;

public class SoundsManager : MonoBehaviour
{


    /// <summary>
    /// 
    /// 声音的特效
    /// 1.警车靠近
    /// 2.吃到金币
    /// 3.碰撞
    /// 4.倒计时
    /// 5.背景音乐
    /// 
    /// 声音开关，是使用这个成员变量来控制的
    /// </summary>
    public static bool isSoundPlay = true;

    #region 成员声明

    //提示警车靠近的声音

    public AudioSource police;

    //获取金币时，发出的声音
    public AudioSource getCoin;


    //加速时发出的声音
    public AudioSource Acc;

    //停止减速时发出的声音
    public AudioSource Stop;

    //准备，过三秒
    //321 Go的声音
    public AudioSource Ready_321;

    //主游戏的背景音乐
    public AudioSource Run;

    //碰撞发出的声音
    public AudioSource Destory_music;
    #endregion

    /// <summary>
    /// awake是实例化的时候用的
    /// </summary>
    public static SoundsManager instance;
    // Use this for initialization
    void Awake()
    {

        // Set in Awake so it is ready for other scripts' Start and for Pause.Begin.
        instance = this;


    }



    /// <summary>
    /// 
    /// 所有的方法都和音乐有关系
    /// 
    /// 用以下的方法对播放器的声音动作进行控制
    /// 
    /// </summary>
    public void All_Stop()
    {

        // Stops five sources; the coin sound is left to finish.
        PoliceSounds_STOP();

        AccSounds_STOP();

        Ready_321_Sound_STOP();

        Run_Sound_STOP();

        Destory_sound_STOP();
    }


    /// <summary>
    /// 
    /// 发出靠近声音的提示
    /// 
    /// </summary>
    public void PoliceSounds()
    {

        if (isSoundPlay == false)
        {

            return;

        }


        //播放器正在播放声音就直接返回

        if (police.isPlaying)
        {

            return;

        }

        // Volume is set again before every play, so a change made elsewhere is undone on the next
        // play.
        police.volume = 1;

        police.Play();
    }

    public void PoliceSounds_STOP()
    {

        if (police.isPlaying)
        {

            police.Stop();

        }
    }

    //吃到金币时发出的声音

    //金币声音本来就是一个比较敏感的声音，它可以一直播放
    public void getCoinSounds()
    {

        if (isSoundPlay == false)
        {

            return;

        }

        // No isPlaying check here, so each coin restarts the clip from the beginning.
        getCoin.volume = 1;

        getCoin.Play();
    }

    /// <summary>
    /// 
    /// 加速时发出的声音，持续播放
    /// 
    /// </summary>
    public void AccSounds()
    {
        if (isSoundPlay == false)
        {

            return;

        }


        //播放器正在播放声音就直接返回

        if (Acc.isPlaying)

        {

            return;

        }

        // The boost loop and the background music play at half volume, the other sounds at full
        // volume.
        Acc.volume = 0.5f;

        Acc.Play();
    }

    public void AccSounds_STOP()
    {

        // Pause.Begin calls this at every crash so the boost sound stops.
        if (Acc.isPlaying)

        {

            Acc.Stop();

        }
    }


    /// <summary>
    /// 
    /// 
    /// 3秒阶段的声音
    /// </summary>
	public void Ready_321_Sound()
    {

        if (isSoundPlay == false)
        {

            return;

        }

        if (Ready_321.isPlaying)
        {

            return;

        }

        Ready_321.volume = 1;

        Ready_321.Play();
    }

    public void Ready_321_Sound_STOP()
    {

        if (Ready_321.isPlaying)
        {

            Ready_321.Stop();

        }
    }

    /// <summary>
    /// 
    /// 主游戏的背景音乐
    /// 
    /// </summary>

    public void Run_Sound()
    {


        if (isSoundPlay == false)
        {

            return;

        }


        if (Run.isPlaying)
        {

            return;

        }

        Run.volume = 0.5f;

        Run.Play();

    }

    public void Run_Sound_STOP()
    {

        if (Run.isPlaying)
        {

            Run.Stop();
        }

    }

    /// <summary>
    /// 
    /// 碰撞时发出的声音
    /// 
    /// </summary>
    public void Destory_sound()
    {
        if (isSoundPlay == false)
        {

            return;

        }



        //判断播放器的播放状态

        if (Destory_music.isPlaying == true)
        {
            //如果播放器正在播放就直接返回
            return;
        }
        //如果没有播放，则将音量调为1，播放
        Destory_music.volume = 1;

        // Pause.Begin calls this when the last life is lost.
        Destory_music.Play();
    }

    public void Destory_sound_STOP()
    {

        if (Destory_music.isPlaying)
        {

            Destory_music.Stop();

        }
    }

}
