/*
 * Shows a blur overlay only while the player accelerates and is not invincible, stepping its
 * texture through totalFrams frames at most 60 times a second; otherwise the renderer is hidden.
 */
using UnityEngine;

/**
 *加速特效动画，让小车变模糊
 */ 
public class AccFrame : MonoBehaviour
{
    int nowFram = 0;
    float time = 0;
    float fps = 60.0f; 
    public int totalFrams = 4;   

    void Start () {
       
    }
    void Update () {
        if (Player.getAccState() && !Player.powerup_invincible)
        {
            this.gameObject.renderer.enabled = true;
            time+=Time.deltaTime;
            if(time>=1/fps)
            {
                // With totalFrams 4 the offset x cycles 0, 0.25, 0.5, 0.75, then wraps back to 0.
                this.gameObject.renderer.material.SetTextureOffset("_MainTex", new Vector2((1/(float)totalFrams)*nowFram,0));
                nowFram++;
                time=0;
                if(nowFram>=totalFrams)
                    nowFram = 0;
            }
        }
        else
        {
            this.gameObject.renderer.enabled = false;
        }
	}
}
