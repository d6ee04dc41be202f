/*
 * While the boost is on, shows this renderer and steps its texture across totalFrams frames laid
 * side by side, one frame per 1/60 s. With 4 frames the offsets are 0, 0.25, 0.5 and 0.75;
 * otherwise the renderer is hidden.
 */
using UnityEngine;

public class TailFrame : MonoBehaviour {


	private int nowFram;
	
	private float time;
	
	private float fps=60;

	public int totalFrams=4;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
		if (Player.powerup_invincible) {

						this.gameObject.renderer.enabled=true;

						time += Time.deltaTime;
						if (time >= 1 / fps) {
				
								this.gameObject.renderer.material.SetTextureOffset ("_MainTex", new Vector2 (1f / totalFrams * nowFram, 0));
				
								nowFram++;
				
								time = 0;
								if (nowFram >= totalFrams) {
					
										nowFram = 0;
								}
						}

				}else{

						this.gameObject.renderer.enabled=false;

				}
	}
}
