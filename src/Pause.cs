/*
 * Runs the two-second halt after a crash. Begin is static and is called from the collision code.
 * It stops the boost sound, disables control, zeroes the speed ratio, clears every power-up,
 * freezes the coins and the player, and starts post-hit invincibility. Update on an instance in
 * the scene then calls End when the time is up. End restores the car's shader, moves the player
 * back to x 1 and the police 100 units behind it, and resets the enemies. It also unfreezes the
 * coins and, with no lives left, shows game over and records the score.
 */
using UnityEngine;

public class Pause: MonoBehaviour{

	public static bool isEnabled = false;

	public static float startTime;

	void Update(){
	
		// Begin zeroes Player.time_pause, so the halt lasts 2 s from startTime.
		if(isEnabled==true&&Time.time>=startTime+2-Player.time_pause)
			End();
	}

	public static void Begin(){

		SoundsManager.instance.AccSounds_STOP ();

		if (Player.life <= 0)
		{

						Debug.Log ("Gameover!!!!!!!!!!!!!");

						SoundsManager.instance.Destory_sound ();
		}
	
		isEnabled=true;

		startTime=Time.time;

		Controller.isControlAble=false;

		Player.colliderTime=startTime;

		Player.invincible=true;

		Player.ratio=0;

		Player.powerup_megnet=false;

		Player.powerup_invincible=false;

		Player.powerup_invisible=false;

		Player.powerupTime=Time.time;

		Player.powerupTime_xitie=0;

		Player.powerupTime_jiasu=0;

		Player.powerupTime_yinshen=0;

		Player.time_pause_start=0;

		Player.time_pause=0;
		//金币停住
		GameObject[] obj=GameObject.FindGameObjectsWithTag("Coin");

		foreach(GameObject game in obj){
		
			game.GetComponent<Move>().isSleep=true;
		}

		Player.isSleep=true;
	}

	void End(){

		isEnabled=false;

		Player.getSelectedCar().GetComponentInChildren<MeshRenderer>().material.shader=Shader.Find("Unlit/Texture");

		GameObject.Find("Player").transform.position=new
			Vector3(1,GameObject.Find("Player").transform.position.y,GameObject.Find("Player").transform.position.z);

		GameObject.Find("Police").transform.position=new
			Vector3(GameObject.Find("Player").transform.position.x,3,GameObject.Find("Player").transform.position.z-100);

		EnemyManager.reset();
		GameObject[] obj=GameObject.FindGameObjectsWithTag("Coin");
		foreach(GameObject game in obj){
			game.GetComponent<Move>().isSleep=false;
		}

		if(Player.life<=0){

			Debug.Log ("Gameover");

			MainGame_UI.instance.gameOver();

			GameConfig.checkTop((int)Player.getCurScore());
		}
	}
}
