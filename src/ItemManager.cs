using UnityEngine;

/// <summary>
/// 道具管理：1 隐身，2 磁铁，3 加速
/// </summary>
public class ItemManager : MonoBehaviour {

	/// <summary>
	/// The type of the item on the road, 0 when there is none.
	/// </summary>
	public static int ItemId=0;

	//道具1、2、3的预设
	public GameObject[] items;

	private static GameObject item;

	//清除路上的道具
	public static void init(){

		Destroy(item);
	}

	void Update () {

		// Another item comes once none is on the road and 10 s have passed since powerupTime.
		if(Player.gameState==Constant.State_Normal&&ItemId==0&&Time.time-Player.powerupTime>10){

			ItemId=Random.Range(1,4);

			item=(GameObject)Instantiate(items[ItemId-1]);
		}
	}
}
