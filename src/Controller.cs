using UnityEngine;

/// <summary>
/// 控制Player：前进、重力感应转向、按住屏幕加速、返回键暂停
/// </summary>
public class Controller : MonoBehaviour {

	public static bool isControlAble=true;

	//外侧车道
	private static float MIN_X=-24;
	private static float MAX_X=26;

	// Sideways units per second for each point of control at full tilt.
	private static float STEER_SPEED=20f;

	// Ratio gained (or, above 1, lost) per second for each point of aSpeed.
	private static float ACC_RATE=0.5f;

	/// <summary>
	/// Holds the caller for that many seconds.
	/// </summary>
	public static void Wait(float seconds){

		System.Threading.Thread.Sleep((int)(seconds*1000));
	}

	void Update () {

		if(Input.GetKeyDown(KeyCode.Escape)){

			MainGame_UI.instance.onEscClick();
		}

		if(Player.gameState!=Constant.State_Normal||Player.isSleep){

			return;
		}

		isControlAble=true;

		float step=Constant.PLAYR_SPEED*Player.getRatio()*Player.getTimeDelea()*Time.deltaTime;

		float x=Mathf.Clamp(transform.position.x+Input.acceleration.x*Player.control*STEER_SPEED*Time.deltaTime,MIN_X,MAX_X);

		transform.position=new Vector3(x,transform.position.y,transform.position.z+step);

		Transform cam=Camera.main.transform;

		cam.position=new Vector3(cam.position.x,cam.position.y,cam.position.z+step);

		//按住屏幕加速
		if(Input.touchCount>0&&Input.GetTouch(0).phase!=TouchPhase.Ended){

			Player.isAcc=true;

			SoundsManager.instance.AccSounds();

			Player.ratio=Mathf.Min(Player.ratio+Player.aSpeed*ACC_RATE*Time.deltaTime,Player.maxSpeed);
		}else{

			if(Player.isAcc){

				Player.isAcc=false;

				SoundsManager.instance.AccSounds_STOP();
			}

			if(Player.ratio>1){

				Player.ratio=Mathf.Max(1,Player.ratio-Player.aSpeed*ACC_RATE*Time.deltaTime);
			}
		}
	}
}
