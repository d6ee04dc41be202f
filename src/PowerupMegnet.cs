/*
 * While the magnet is on, this object is pulled toward the car when it lies 0 to 100 units ahead.
 * Each frame halves its x gap, so x 28 with the car at 1 becomes 14.5.
 */
using UnityEngine;

public class PowerupMegnet : MonoBehaviour {



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Player.powerup_megnet) {
		
			GameObject car=GameObject.Find(Constant.Player);

			float _movement=gameObject.transform.position.z-car.transform.position.z;

			if(_movement<100&&_movement>0){

				float _x=gameObject.transform.position.x-(gameObject.transform.position.x-car.transform.position.x)*0.5f;
			
				gameObject.transform.position=new Vector3(_x,
			                                          gameObject.transform.position.y,
			                                          gameObject.transform.position.z);
			}
		}
	}
}
