/*
 * Added by RoadManager to the last copy of the third road prefab. When the player leaves it, each
 * frame moves the camera 5% of the way back to height 101.5 and 50.3 degrees, the view resetGame
 * sets.
 */
using UnityEngine;

public class TriggerExit : MonoBehaviour {

	private Transform maincameraTrans;
	private bool istrigger;

	// Use this for initialization
	void Start () {

		maincameraTrans=Camera.main.transform;

		istrigger=false;
	
	}
	
	// Update is called once per frame
	void Update () {

		if (istrigger) {
		
			maincameraTrans.position = Vector3.Slerp(maincameraTrans.position,
			                                         new Vector3(maincameraTrans.position.x, 101.5f,maincameraTrans.position.z),
			                                         0.05f);
		
			maincameraTrans.eulerAngles =Vector3.Slerp(maincameraTrans.eulerAngles,
			                                           new Vector3(50.3f, 0, 0),
			                                           0.05f);
		}

		// Stops once the height is above 101.499.
		if( 101.5f - maincameraTrans.position.y<0.001f){
		
			istrigger=false;
		}
	
	}


	void OnTriggerExit(Collider other) {

		if (other.tag == "Player") {

			istrigger =true;
		}

	}



}
