/*
 * Puts a road segment back in the chain: while the game runs and the player is awake, once the
 * player is over 200 units past it, RoadManager.updateRoad is called with its type and index.
 */
using UnityEngine;

public class SmoothMove : MonoBehaviour {

	public int index=0;

	public int type=1;

	private GameObject _player=null;

	private Transform _transform=null;

	void Awake(){
	
		_transform=transform;

		_player=GameObject.Find("Player");
	}
	
	// Update is called once per frame
	void Update () {

		if (Player.gameState == Constant.State_Normal && !Player.isSleep) {
		
			if(_player){

			if(_player.transform.position.z - _transform.position.z>200){

					RoadManager rManager=GameObject.Find("RoadManager").GetComponent("RoadManager") as RoadManager;

					int _roadID=(type+1)%3;

					if(_roadID==0){

						_roadID=3;

					}

					rManager.updateRoad(type,index);
				}
			}
		}
	
	}
}
