/*
 * Items grant their power-up. Police always cost a life and start the pause, then spin the player
 * in this coroutine. Other cars cost a life, start the pause and play a crash only when the player
 * is unprotected. Under the boost they are knocked away instead; under other protections nothing
 * happens. Two Enemy-tagged cars touching stop and reset this one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A trigger handler on police, traffic and enemy cars, and on power-up items (isBonus). What a hit
/// costs depends on the tag and the player's protections.
/// </summary>
public class Test : MonoBehaviour {

	
	public bool isBonus = false;

	private GameObject _gameObejct;
	
	public int BonusType = 1;
	
	// Use this for initialization
	void Awake () {
		
		this.collider.isTrigger = true;

		_gameObejct=this.gameObject;

	}
	
	// A coroutine, so the police crash below plays out over frames.
	IEnumerator OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {

			// An item on the road: driving through it starts its power-up and costs no life.
			if(isBonus){

				takeBonus();

				yield break;
			}

			// Police contact ignores every protection, post-hit invincibility included.
			if(_gameObejct.tag == "Police"){
				Debug.Log("Player.life 1: "+Player.life);

					// flag is +1 when the player is right of the police, so the spin and drift go
					// to that side.
					int flag=other.gameObject.transform.position.x>_gameObejct.transform.position.x?1:-1;
					//请求警车碰撞，人物生命减1
					Player.life--;

					Pause.Begin();
			
					//实现碰撞
					for(int i=0;i<360;i+=8){
						yield return new WaitForSeconds(0.01f);

						other.gameObject.transform.rotation=Quaternion.AngleAxis(i*flag,new Vector3(0,1,0));

						float _x=other.gameObject.transform.position.x+0.1f*flag;
						float _y=other.gameObject.transform.position.z+0.25f;
								
						other.gameObject.transform.position=new Vector3(_x,other.gameObject.transform.position.y,_y);

					}  

					//复原
					other.gameObject.transform.rotation=Quaternion.identity;

			}else{


				// Under invisibility or post-hit invincibility alone, the car passes through
				// without effect.
				if(!Player.invincible && !Player.powerup_invincible && !Player.powerup_invisible){

					Debug.Log("Player.life 2: "+Player.life);

					//机会减1

					Player.life--;

					Pause.Begin();

					StartCoroutine(CollideAnimation(other.gameObject,_gameObejct));

					//障碍车停住
					_gameObejct.GetComponent<Move>().isSleep=true;
				
				}else if(Player.powerup_invincible){
				
					//如果加速这个参数是打开的，则执行这个方法
					StartCoroutine(collideAnimation(other.gameObject,_gameObejct));
				}


				}
			
		} else if(checkIsEnemy(other.gameObject)) {

			// Traffic that runs into other traffic is frozen and handed back to EnemyManager.
			_gameObejct.GetComponent<Move>().isSleep=true;

			EnemyManager.ResetEnemy(_gameObejct);
		}
		
		
	}


	/// <summary>
	/// BonusType 1 is invisibility, 2 the magnet and 3 the boost; each runs 15 s from its start time.
	/// </summary>
	void takeBonus(){

		// An unknown BonusType grants nothing, but the item is still counted and destroyed below.
		switch(BonusType){
			case 1:
				Player.powerup_invisible=true;
				Player.powerupTime_yinshen=Time.time;
				// See-through while invisible; powerupControl puts "Unlit/Texture" back.
				Player.getSelectedCar().GetComponentInChildren<MeshRenderer>().material.shader=Shader.Find("Transparent/Diffuse");
				break;
			case 2:
				Player.powerup_megnet=true;
				Player.powerupTime_xitie=Time.time;
				break;
			case 3:
				Player.powerup_invincible=true;
				Player.powerupTime_jiasu=Time.time;
				break;
		}

		Player.addItem(1);

		// ItemId is cleared as when PowerupMove drops a missed item, but powerupTime is set to now
		// rather than 10 s back.
		ItemManager.ItemId=0;

		Player.powerupTime=Time.time;

		Destroy(_gameObejct);
	}

	private bool checkIsEnemy(GameObject other){
	
		if (other.tag == "Enemy" && _gameObejct.tag == "Enemy") {
		
			return true;
		}
		
		return false;
	}


	/// <summary>
	/// 38 steps, each about a frame long, fling the obstacle sideways by 0.5 times the raw ratio
	/// and forward by 4 times getRatio; it is then reset and woken.
	/// </summary>
	IEnumerator collideAnimation(GameObject target1,GameObject target2) {
		Debug.Log("zhuang dao la 2222");
		int flag=1;

		if(target1.transform.position.x>target2.transform.position.x){
		
			flag=1;
		}else{
		
			flag=-1;
		}
		
		for(int i=0;i<300;i+=8){

			yield return new WaitForSeconds (0.001f);
			
					target2.transform.rotation=Quaternion.Euler(new Vector3(270,-i*flag,-i*flag*0.1f));
			
					float target2_x=target2.transform.position.x+0.5f*flag*Player.ratio;
			
					float target2_z=target2.transform.position.z+0.8f*Player.getRatio()*5;
			
					target2.transform.position=new Vector3(target2_x,target2.transform.position.y,target2_z);
		}

		EnemyManager.ResetEnemy(target2);
		target2.GetComponent<Move>().isSleep=false;
	}

	//碰撞动作动画的实现
	IEnumerator CollideAnimation(GameObject target1,GameObject target2) {
		Debug.Log("zhuang dao la 1111");
		int flag=1;
		
		if(target1.transform.position.x>target2.transform.position.x){
			
			flag=1;
		}else{
			
			flag=-1;
		}
		
		// 45 steps move the player 0.1 sideways and 0.5 forward each, 4.5 and 22.5 in all, while
		// the obstacle tumbles away in x and z scaled by getRatio.
		for(int i=0;i<360;i+=8){


			yield return new WaitForSeconds (0.001f);

			target1.transform.rotation=Quaternion.AngleAxis(i*flag,new Vector3(0,1,0));

			float target1_x=target1.transform.position.x+0.1f*flag;

			float target1_y=target1.transform.position.y;

			float target1_z=target1.transform.position.z+0.5f;
			
			target1.transform.position=new Vector3(target1_x,target1_y,target1_z);
			
					target2.transform.rotation=Quaternion.Euler(new Vector3(270,-i*flag,-i*flag*0.1f));
			
					float target2_x=target2.transform.position.x-0.1f*flag*Player.getRatio();
			
					float target2_z=target2.transform.position.z+0.8f*Player.getRatio()*5;
			
					target2.transform.position=new Vector3(target2_x,target2.transform.position.y,target2_z);
		}

		EnemyManager.ResetEnemy(target2);

		yield return new WaitForSeconds (0.001f);

		// The player's rotation is restored one wait after the obstacle goes back to EnemyManager.
		target1.transform.rotation=Quaternion.identity;
		
	}


}
