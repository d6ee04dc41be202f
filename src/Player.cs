/*
 * Keeps the state of one run in static fields that the UI, pause, collision, power-up and road
 * scripts read and write directly. Start registers the instance and starts initPlayer, which swaps
 * in the chosen car, reads its stats and then calls resetGame. resetGame returns the player,
 * camera, counters, roads, enemies, coins and items to their start and launches the UI countdown.
 * In the normal state Update advances distance, climbs the speed ratio and blinks the car.
 * powerupControl runs every frame and ends each power-up 15 s after it began.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class Player : MonoBehaviour {
	
	private static GameObject selectedCar;

	//Player第一时间赋值
	public static CarModel carData;

	public static int life=3;
	
	public static float maxSpeed = 1f;

	public static int aSpeed=1;

	public static int control=1;

	/// <summary>
	/// Indexed by the grade in carData.maxSpeed, so grades must run 0 to 4; grade 2 gives 2.2.
	/// </summary>
	public static float[] speedArr=new float[]{1f,1.6f,2.2f,2.8f,3.4f};

	public int CarNum=6;

	/// <summary>
		/// 
		/// 车辆的几种数据
		/// </summary>
	public static int coins=0;

	public static int items=0;

	public static float ratio = 0.1f;

	public static int gameState = 1;

	public static bool isSleep=false;

	public static float gameTime=0;

	public static bool isAcc = false;

	private static bool isActive = true;

	public static float distance = 0;

	public static int curScore = 0;

	public static int highScore = 0;

	public static float time = 0;

	public static bool GameOver=false;

	//     		车辆无敌状态
	public static bool invincible = false;

	public static float colliderTime=0;

	private static Player _instance=null;

	public static bool powerup_invincible = false;

	public static bool powerup_megnet = false;

	public static bool powerup_invisible = false;

	public static float powerupTime=0;

	public static float powerupTime_xitie=0;

	public static float powerupTime_jiasu = 0;

	public static float powerupTime_yinshen = 0;

	public static float  time_pause_start=0;

	public static float time_pause=0;

	private static bool powerup_invincible_tag=false;

	// Use this for initialization
	void Awake(){

		gameState = Constant.State_Ready;

		GameConfig.getLocalConfig();
		
	}

	void Start () {

		Application.targetFrameRate=60;

		GameOver=false;
		setInstance ();
		StartCoroutine("initPlayer");
	}

	public void setInstance(){
	
		_instance=this;
	}

	public static Player getInstance(){
	
		return _instance;
	}

	public IEnumerator initPlayer(){

		GameObject car=GameObject.Find("car");

			// The chosen car already sits in the scene as Car1 to CarN; it takes the place,
			// rotation and parent of the placeholder named car, which is then destroyed.
			selectedCar=GameObject.Find("Car"+CarShower.selecetIndex);

		selectedCar.transform.position=car.transform.position;

		selectedCar.transform.rotation=car.transform.rotation;

		selectedCar.transform.parent=this.transform;

		selectedCar.tag=Constant.Player;

		Destroy(GameObject.Find("car"));

		carData=AssetsManager.carData[CarShower.selecetIndex];

		maxSpeed=speedArr[int.Parse(carData.maxSpeed)];

		aSpeed=int.Parse(carData.aSpeed);

		control=int.Parse(carData.control);

		for(int i=1;i<=CarNum;i++){

			if(i!=CarShower.selecetIndex){
			
				Destroy(GameObject.Find("Car"+i));
			}
		}

		// Destroy takes effect at the end of the frame, so this wait lets the spare cars go first.
		// resetGame runs after it and needs carData and _instance already set.
		yield return new WaitForSeconds(0.001f);

		resetGame();
	}

	public static void resetGame(){

		gameState = Constant.State_Ready;

		GameObject player=_instance.gameObject;

		Camera.mainCamera.transform.position=new Vector3(Camera.mainCamera.transform.position.x,
		                                                  Camera.mainCamera.transform.position.y,-60);

		player.transform.position=new Vector3(1, 0, -75);

		player.transform.rotation=Quaternion.Euler(0, 0, 0);

		//玩家缓慢移动
		iTween.MoveTo(player,iTween.Hash("z",10,"time",3));

		GameObject.Find ("Police").transform.position = new Vector3 (0, 3, -150);
	
		savePlayerCoin ();

		curScore=0;

		distance = 0;

		time = 0;

		life = int.Parse(carData.life);

		
		coins = 0;

		items = 0;

		ItemManager.ItemId = 0;

		powerup_invincible = false;

		powerup_megnet = false;

		powerup_invisible = false;

		powerup_invincible_tag = false;

		// Sets the item spawn clock 10 s back, as PowerupMove does when an item is missed.
		powerupTime = Time.time-10;

		powerupTime_xitie = 0;

		powerupTime_jiasu = 0;

		powerupTime_yinshen = 0;

		time_pause_start = 0;

		time_pause = 0;
	
		//清理障碍车
		RoadManager rManager=GameObject.Find("RoadManager").GetComponent("RoadManager") as RoadManager;
		rManager.reset();

		EnemyManager.reset();

		CoinInit.resetPosition();

		ItemManager.init();

		Camera.main.transform.position=new Vector3(Camera.main.transform.position.x,101.5f,Camera.main.transform.position.z);

		Camera.main.transform.eulerAngles=new Vector3(50.3f,0,0);

		MainGame_UI.instance.StartCoroutine ("gameStart");
	}



	// Update is called once per frame
	void Update () {

		if (gameState == Constant.State_Normal) {
		
			updatePowerup();

			updateDistance();

			updateRateByTime ();

			time += Time.deltaTime;

			if (life == 0) {
			
				GameOver = true;
			}

			// Post-hit invincibility from Pause.Begin lasts 2 s from colliderTime; ending it also
			// wakes the player that Pause.Begin put to sleep.
			if(invincible && Time.time > colliderTime+2){

				invincible=false;

				isSleep=false;

			}

			if(invincible){
				
				float fTime = 0.0F;
				
				fTime = Time.time;
				
				bool fAlpha = false;
				
				// Floor(t*80) steps every 12.5 ms and the car shows only on every eighth step, so
				// it flashes on for 12.5 ms in each 100 ms.
				if(Mathf.Floor((fTime * 80.0F)) % 8 == 0){
					
					fAlpha = true;
					
				}
				
				if(isActive){
					
					GetComponentInChildren<MeshRenderer>().enabled=fAlpha;
				}
			}else{
			
				if(isActive){
				
					GetComponentInChildren<MeshRenderer>().enabled=true;
				}
			}
		}

		powerupControl ();
	}

	/// <summary>
	///  隐身状态下的变化
	/// </summary>
	void updatePowerup(){

		if(powerup_invisible){

			var fTime=0.0f;

			fTime=Time.time;

			var fAlpha=true;
			// Hidden on one 50 ms step in five, that is 50 ms out of each 250 ms.
			if(Mathf.Floor((fTime * 20.0f)) % 5 == 0){
			
				fAlpha=false;
			}

			if(isActive){
			
				GetComponentInChildren<MeshRenderer>().enabled=fAlpha;
			}
		}
	}

	
	void updateDistance(){
	
		if (!isSleep && gameState == Constant.State_Normal) {

			// 100*r*0.01 is just r, so each frame adds the rounded ratio: 0 at a ratio of 0.4, 2
			// at 1.6.
			distance += Mathf.Round(100*getRatio()*0.01f);
		}
	}

	

	void updateRateByTime(){
	
		if (ratio < 1) {

			// Each frame closes 1% of the gap to 1, so 0.1 becomes 0.109. While the boost tag set
			// by getRatio is on, the ratio jumps to 3, which getRatio caps at maxSpeed.
			ratio += (1-ratio)*0.01f;
		}

		if (powerup_invincible_tag) {
		
			ratio = 3f;
		}
	}


	
	public static void addScore(int _score){
	
		coins += _score;
	}

	public static void addItem(int _item){
	
		items += _item;
	}

	/// <summary>
	/// Also stores in powerup_invincible_tag whether the boost is on, which updateRateByTime reads
	/// later in the same Update. With the boost the result is maxSpeed; otherwise it is ratio
	/// capped at maxSpeed.
	/// </summary>
	public static float getRatio(){
	
		float _ratio = ratio;

		if(powerup_invincible==true) {

			powerup_invincible_tag=true;

			_ratio = maxSpeed;
		}else {

			powerup_invincible_tag=false;
		}

	//车辆的速度的大小
		if (_ratio > maxSpeed) {

			_ratio = maxSpeed;
		}

		return _ratio;
	}

	public static float getTimeDelea(){

		// Elapsed game time minus pause time, scaled by 0.02 and clamped to [1,2]: 75 s gives 1.5,
		// and anything under 50 s gives 1.
		float _temp=(Time.time-gameTime-time_pause)*0.02f;

		if(_temp<1){
		
			_temp=1f;
		}

		if(_temp>2){
		
			_temp=2f;
		}

		return _temp;
	}

	public static float getCurScore(){
	
		return coins + distance + items;
	}
	public static bool getAccState(){
	
		if (gameState == Constant.State_Normal && isAcc && !invincible) {
			return true;
		}
		return false;
	}

	public static void savePlayerCoin(){
	
		int _coins = PlayerPrefs.GetInt("coins");

		PlayerPrefs.SetInt("coins", _coins + coins);

		coins = 0;
	}
	 
	//获取最高分
	public static int getHighScore(){

		List<int> list_high=GameConfig.checkTop(0);

		return list_high[0];
	}


	public static GameObject getSelectedCar(){
	
		return selectedCar;
	}

	public void powerupControl(){
	
	
		float _pauseTime=0;

		if(gameState == Constant.State_Pause){

			_pauseTime=time_pause;

		}else{

			_pauseTime=0;
		}




		// Each power-up ends 15 s after its start time, less the pause time while paused; a start
		// time of 0 means it was reset and is skipped. A boost taken at 40 s ends on the first
		// frame after 55 s.
		if(powerup_invisible&&Time.time-powerupTime_yinshen-_pauseTime>15f
		   &&powerupTime_yinshen!=0){
	
			powerup_invisible=false;

			selectedCar.GetComponentInChildren<MeshRenderer>().material.shader=
							Shader.Find("Unlit/Texture");
		}
		//磁铁
		if(powerup_megnet&&Time.time-powerupTime_xitie-_pauseTime>15f
		   &&powerupTime_xitie!=0){

			powerup_megnet=false;
		}
		//加速
		if(powerup_invincible&&Time.time-powerupTime_jiasu-_pauseTime>15f
		   &&powerupTime_jiasu!=0){
		
			powerup_invincible=false;
		}
	
	}
}
