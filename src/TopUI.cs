/*
 * Each time it is shown, fills three labels from GameConfig.checkTop(0) and the last one from the
 * saved lastScore.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 显示前四得分
/// </summary>
public class TopUI : MonoBehaviour {
	public UILabel[] labels;
	public UILabel lastLabel;
	
	private List<int> list;
	void OnEnable () {
		setData();
	}
	
	private void setData () {
		list = GameConfig.checkTop(0);
		for(int i=0;i<3;i++){
			labels[i].text = list[i]+"";
		}
		lastLabel.text = PlayerPrefs.GetInt("lastScore",0)+"";
	}
}
