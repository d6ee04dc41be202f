/*
 * Added by RoadManager to the first copy of the third road prefab. When the player enters, each
 * frame moves the camera 10% of the way down to height 35 and tilts it toward 10.3 degrees.
 */
using UnityEngine;

public class TriggerEnter : MonoBehaviour {


	private Transform maincameraTrans;

	private bool istrigger;

	// Use this for initialization
	void Start () {

		istrigger=false;

		maincameraTrans=Camera.main.transform;	
	}
	
	// Update is called once per frame
	void Update () {

		if (istrigger) {
		
			maincameraTrans.position = Vector3.Slerp(maincameraTrans.position,
			                                         new Vector3(maincameraTrans.position.x, 35,maincameraTrans.position.z),
			                                         0.1f);
			
			maincameraTrans.eulerAngles =Vector3.Slerp(maincameraTrans.eulerAngles,
			                                           new Vector3(10.3f, 0, 0),
			                                           0.1f);
		
		}

		// Stops once the height is under 35.001.
		if(maincameraTrans.position.y - 35<0.001f){
		
			istrigger=false;
		}

	}

	void OnTriggerEnter(Collider other) {
		
		if (other.tag == "Player") {

			istrigger =true;

		}
	}
}
