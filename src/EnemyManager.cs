/*
 * Keeps traffic ahead of the player in three lanes. Sounds the police siren while the police car
 * is close behind during normal play.
 */
using UnityEngine;

/// <summary>
/// 障碍车管理：落后的车重新放到前方；警车靠近时鸣笛
/// </summary>
public class EnemyManager : MonoBehaviour {

	private static int[] lanes={-24,1,26};

	//所有障碍车放到前方，间隔300
	public static void reset(){

		GameObject[] enemies=GameObject.FindGameObjectsWithTag("Enemy");

		for(int i=0;i<enemies.Length;i++){

			// Spaced 300 apart from 400 ahead: five cars land at 400, 700, 1000, 1300 and 1600.
			place(enemies[i],400+i*300);
		}
	}

	public static void ResetEnemy(GameObject enemy){

		// The int Random.Range excludes its top value, so the car lands 800 to 1599 ahead.
		place(enemy,800+Random.Range(0,800));
	}

	static void place(GameObject enemy,float ahead){

		float z=GameObject.Find("Player").transform.position.z+ahead;

		enemy.transform.position=new Vector3(lanes[Random.Range(0,3)],enemy.transform.position.y,z);

		enemy.GetComponent<Move>().isSleep=false;
	}

	void Update () {

		Transform player=GameObject.Find("Player").transform;

		foreach(GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy")){

			if(player.position.z-enemy.transform.position.z>100){

				ResetEnemy(enemy);
			}
		}

		float gap=player.position.z-GameObject.Find("Police").transform.position.z;

		// The siren plays only in the normal state with the police car 0 to 100 behind; otherwise
		// it is stopped every frame.
		if(Player.gameState==Constant.State_Normal&&gap>=0&&gap<=100){

			SoundsManager.instance.PoliceSounds();
		}else{

			SoundsManager.instance.PoliceSounds_STOP();
		}
	}
}
