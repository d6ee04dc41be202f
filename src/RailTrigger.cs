/*
 * Makes this collider a trigger that turns the player's rotation toward straight ahead on contact,
 * unless post-hit invincible; each entry covers only a fraction of the turn, about 8% at 60 fps.
 */
using UnityEngine;

public class RailTrigger : MonoBehaviour {

	// Use this for initialization
	void Awake() {  

		this.collider.isTrigger = true;  
	}  

	void OnTriggerEnter(Collider other) { 
		if(other.gameObject.tag == "Player" && !Player.invincible){ 
			other.gameObject.transform.rotation = Quaternion.Lerp(other.gameObject.transform.rotation,Quaternion.Euler(0 ,0,0),Time.deltaTime*5);
		}  
	}  

	

	void CollideAnimation(GameObject target1){

		int flag=1;
		
		if(target1.transform.position.x<0){
			
			flag=1;
		}else{
			
			flag=-1;
		}
		
		// Ten steps of 8 degrees up to 72, each shifting the target 2 units sideways and 0.5
		// forward.
		for(int i=0;i<80;i+=8){
			
			Controller.Wait(0.05f);
			
			target1.transform.rotation=Quaternion.AngleAxis(i*flag,new Vector3(0,1,0));
			
			float target1_x=target1.transform.position.x+2*flag;
			
			float target1_y=target1.transform.position.z+0.5f;
			
			target1.transform.position=new Vector3(target1_x,target1.transform.position.y,target1_y);
			
		}  

	}
}
