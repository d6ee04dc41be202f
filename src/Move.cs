/*
 * Moves its object along z at speed units per second while the game state is normal and the object
 * isn't asleep.
 */
using UnityEngine;

/// <summary>
/// 向前移动：障碍车、警车和金币各自的速度
/// </summary>
public class Move : MonoBehaviour {

	public bool isSleep=false;

	public float speed=0;

	void Update () {

		if(Player.gameState==Constant.State_Normal&&!isSleep){

			transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z+speed*Time.deltaTime);
		}
	}
}
