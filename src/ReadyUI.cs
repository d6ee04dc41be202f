/*
 * Runs a countdown each time the panel is enabled. A coroutine shows label3, label2, label1 and
 * then labelGO for one second apiece, then hides them all, four seconds in total.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 准备界面控制
/// </summary>
public class ReadyUI : MonoBehaviour {
	public GameObject label1;
	public GameObject label2;
	public GameObject label3;
	public GameObject labelGO;

	/// <summary>
	/// Hides all labels up front so none show before the countdown starts.
	/// </summary>
	void Awake(){
		label1.SetActiveRecursively(false);
		label2.SetActiveRecursively(false);
		label3.SetActiveRecursively(false);
		labelGO.SetActiveRecursively(false);
	}

	void OnEnable(){
		// Coroutines stop when the object is deactivated, so each enable starts the sequence
		// afresh from label3.
		StartCoroutine("ready");
	}

    IEnumerator ready()
    {
        label1.SetActiveRecursively(false);
        label2.SetActiveRecursively(false);
        label3.SetActiveRecursively(true);
        labelGO.SetActiveRecursively(false);
        yield return new WaitForSeconds(1);
        label1.SetActiveRecursively(false);
        label2.SetActiveRecursively(true);
        label3.SetActiveRecursively(false);
        labelGO.SetActiveRecursively(false);
        yield return new WaitForSeconds(1);
        label1.SetActiveRecursively(true);
        label2.SetActiveRecursively(false);
        label3.SetActiveRecursively(false);
        labelGO.SetActiveRecursively(false);
        yield return new WaitForSeconds(1);
        label1.SetActiveRecursively(false);
        label2.SetActiveRecursively(false);
        label3.SetActiveRecursively(false);
        labelGO.SetActiveRecursively(true);
        yield return new WaitForSeconds(1);
        label1.SetActiveRecursively(false);
        label2.SetActiveRecursively(false);
        label3.SetActiveRecursively(false);
        labelGO.SetActiveRecursively(false);
    }
}
