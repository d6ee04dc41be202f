/*
 * Places a power-up item at y 5, 1000 units ahead of the player, in one of the three lanes in
 * powerUpPosX. It is destroyed once 100 units behind, clearing ItemManager.ItemId and setting the
 * spawn clock back.
 */
using UnityEngine;

public class PowerupMove : MonoBehaviour {


	private Transform _transform;

	public int[] powerUpPosX={-25,1,28};
	
	
	void Awake(){
	
		_transform=transform;

	}
	
	void Start () {

		transform.position=getPosition();
	}
	
	// Update is called once per frame
	void Update () {

		if(Player.gameState==Constant.State_Normal){


		
			if(_transform.position.z <= GameObject.Find("Player").transform.position.z-100){

				ItemManager.ItemId=0;

				Player.powerupTime=Time.time-10;

				Destroy(gameObject);
			}
		}
	}

	private Vector3 getPosition(){
	
		return new Vector3(powerUpPosX[Random.Range(0,3)],5,GameObject.Find("Player").transform.position.z+1000);
	}
}
