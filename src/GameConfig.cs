using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 本地数据：车辆配置、排行榜、解锁车辆、退出游戏
/// </summary>
public class GameConfig {

	private static int TOP_NUM = 3;

	public static void getLocalConfig(){

		if(!AssetsManager.isLoad){

			AssetsManager.init();
		}
	}

	/// <summary>
	/// The saved top scores, highest first, with 0 where there are none yet. A score above 0 is
	/// saved as lastScore and takes its place in the list; checkTop(0) only reads.
	/// </summary>
	public static List<int> checkTop(int score){

		List<int> list=new List<int>();

		for(int i=0;i<TOP_NUM;i++){

			list.Add(PlayerPrefs.GetInt("top"+i,0));
		}

		if(score>0){

			PlayerPrefs.SetInt("lastScore",score);

			list.Add(score);

			list.Sort((a,b)=>b.CompareTo(a));

			list.RemoveAt(TOP_NUM);

			for(int i=0;i<TOP_NUM;i++){

				PlayerPrefs.SetInt("top"+i,list[i]);
			}
		}

		return list;
	}

	/// <summary>
	/// Unlocks the selected car; the caller has already taken its price. It is saved like the coins,
	/// so AssetsManager.init keeps it unlocked.
	/// </summary>
	public static void unlockCar(){

		AssetsManager.carData[CarShower.selecetIndex].unLock=true;

		PlayerPrefs.SetInt("unlock"+CarShower.selecetIndex,1);

		SelectCar_UI.instance.changeSelect();
	}

	public static void QuitGame(){

		Application.Quit();
	}
}
