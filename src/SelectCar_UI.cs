/*
 * Runs the car-selection screen. The arrows move CarShower's selected index, and changeSelect
 * rebuilds the stat bars, coin count, price and per-slot highlights from AssetsManager.carData for
 * that index. Buying spends coins stored in PlayerPrefs before GameConfig unlocks the car. Play
 * and Back stop the selection music and load scenes 2 and 0.
 */
using UnityEngine;

public class SelectCar_UI : MonoBehaviour {
	
	public UISlicedSprite ACC_label;
	public UISlicedSprite SPD_label;
	public UISlicedSprite LIFE_label;
	public UISlicedSprite CTRL_label;
	public UILabel CoinNum_label;
	public UILabel Price_label;
	public GameObject Buy_Button;
	public GameObject Play_Button;
	public GameObject[] locks ;
	public GameObject[] names;
	public GameObject[] bgselects;
	public GameObject[] bgdarks; 
	public GameObject[] carnums;
	
	public static SelectCar_UI instance;
	private Vector3 vec1;
	private Vector3 vec2;
	private Vector3 vec3;
	private Vector3[] vec = new Vector3[3];
	
	void Awake()
	{
		instance = this;	
	}
	// Use this for initialization
	void Start () {
		for(int i = 0;i<vec.Length;i++)
		{
			// Caches the local scale of the first three names entries, so names needs at least
			// three elements.
			vec[i] = names[i].transform.localScale;
		}
		SelectedMusic.instance_s.SeleBg_sound();
		// The screen opens on car index 1, the first of the three slots handled by changeSelect.
		CarShower.selecetIndex =1;
		CarShower.instance.tweenCar();
		changeSelect();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnNextClick()
	{
		CarShower.instance.nextCar();
		changeSelect();
	}
	
	void OnPreClick()
	{
		CarShower.instance.prevCar();
		changeSelect();
	}
	
	void OnPlayClick()
	{
		SelectedMusic.instance_s.SeleBg_sound_STOP();
		Application.LoadLevel(2);
	}
	
	void OnBuyClick()
	{
		if(checkCoins())
		{
			GameConfig.unlockCar();
		}
		else {
			Debug.Log("BuyCar_falt");
		}
	}
	
	void OnBackClick()
	{
		SelectedMusic.instance_s.SeleBg_sound_STOP();
		Application.LoadLevel(0);
	}
	
	bool checkCoins()
	{
		// Coins are deducted here, before OnBuyClick unlocks the car. A null entry or too few
		// coins returns false with nothing spent. int.Parse throws if price is not an integer
		// string.
		CarModel carData = AssetsManager.carData[CarShower.selecetIndex];
		if(carData == null)
		{
			return false;
		}
		int coinsHave = PlayerPrefs.GetInt("coins");
		print("coins:"+coinsHave+"carData.price:"+carData.price);
		if(coinsHave >= int.Parse(carData.price))
		{
			coinsHave -= int.Parse(carData.price);
			PlayerPrefs.SetInt("coins",coinsHave);
			return true;
		}
		return false;
	}
	
	public void changeSelect()
	{
		// Returns without touching the UI when the car table or the selected entry is null.
		if(AssetsManager.carData == null)
			return;
		CarModel carData = AssetsManager.carData[CarShower.selecetIndex];
		if(carData == null)
			return;
		Debug.Log("carData="+carData);
		ACC_label.transform.localScale = new Vector3(1,1,1);
		// Each bar's width is its own stat times 45 at a fixed height of 25. A stat of 4 gives 180.
		ACC_label.transform.localScale = new Vector3(int.Parse(carData.aSpeed)*45,25,1);
		
		SPD_label.transform.localScale = new Vector3(int.Parse(carData.maxSpeed)*45,25,1);
		
		LIFE_label.transform.localScale = new Vector3(int.Parse(carData.life)*45,25,1);
		
		CTRL_label.transform.localScale = new Vector3(int.Parse(carData.control)*45,25,1);
		
		CoinNum_label.text = PlayerPrefs.GetInt("coins")+string.Empty;
		// When carIsLock returns true for the index, the price reads OWNED, and the loop below
		// shows Play instead of Buy.
		Price_label.text =	AssetsManager.carIsLock(CarShower.selecetIndex)?"OWNED":string.Empty+carData.price;
	
		// Slots run from 1 to 3 while the arrays are zero-based, hence i-1. The selected slot
		// shows its select background and hides its dark one; the other slots do the reverse. A
		// null lock entry also skips that slot's carnums toggle.
		for(int i = 1;i <=3;i++)
		{
			if(i == CarShower.selecetIndex)
			{				
				Play_Button.SetActiveRecursively(AssetsManager.carIsLock(i));
				Buy_Button.SetActiveRecursively(!AssetsManager.carIsLock(i));
				
				if(!bgselects[i-1].active)
				{
					bgselects[i-1].SetActiveRecursively(true);		
				}
				
				if(bgdarks[i-1].active)
				{
					bgdarks[i-1].SetActiveRecursively(false);
				}
				
				if(locks[i-1]!=null)
				{
					locks[i-1].SetActiveRecursively(!AssetsManager.carIsLock(i));
					carnums[i-1].SetActiveRecursively(AssetsManager.carIsLock(i));
				}
			}else{
				if(bgselects[i-1].active)
				{
					bgselects[i-1].SetActiveRecursively(false);		
				}
				
				if(!bgdarks[i-1].active)
				{
					bgdarks[i-1].SetActiveRecursively(true);
				}
				
				if(locks[i-1]!=null)
				{
					locks[i-1].SetActiveRecursively(!AssetsManager.carIsLock(i));
					carnums[i-1].SetActiveRecursively(AssetsManager.carIsLock(i));
				}
			}
		}
		
		changeTips();
		
	}
	
	void changeTips()
	{
		
	}
	

}
