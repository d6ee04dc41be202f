/*
 * Runs the car-select screen's buttons and readouts. Start resets the pick to car 1, animates it
 * and calls changeSelect. Every navigation goes through changeSelect to refresh the stat bars,
 * coin count, price and the buy, play, name and lock widgets. Buying deducts coins in checkCoins
 * before GameConfig.unlockCar runs. Back and play stop the music and load a scene after 0.2 s.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 选车界面按钮控制
/// </summary>
public class SelectCarUI : MonoBehaviour {
    public UISlicedSprite ACC_label;
    public UISlicedSprite SPD_label;
    public UISlicedSprite LIFE_label;
    public UISlicedSprite CTRL_label;

    public UILabel CoinNum_label;
    public UILabel Price_label;
    public GameObject Buy_Button;
    public GameObject Play_Button;

    public GameObject[] locks;
    public GameObject[] names;

    public static SelectCarUI instance;
    
    void Awake()
    {
        instance = this;
    }
	// Use this for initialization
	void Start () {
        SelectedMusic.instance_s.SeleBg_sound();
        CarShower.selecetIndex = 1;
        CarShower.instance.tweenCar();
        changeSelect();
	}

    void onNextClick()
    {
        CarShower.instance.nextCar();
	   changeSelect();
    }

    void onPrevClick()
    {
	   CarShower.instance.prevCar();
	   changeSelect();
    }

    void onBuyClick()
    {
        if(checkCoins())
        {
            GameConfig.unlockCar();
        }
        else
        {
            Debug.Log("BuyCar_falt");
        }
    }

    IEnumerator onBackClick()
    {
        SelectedMusic.instance_s.SeleBg_sound_STOP();
        yield return new WaitForSeconds(0.2f);
        Application.LoadLevel(0);
    }

    IEnumerator onPlayClick()
    {
        SelectedMusic.instance_s.SeleBg_sound_STOP();
        yield return new WaitForSeconds(0.2f);
        Application.LoadLevel(2);
    }

    /// <summary>
    /// Deducts the price from saved coins only when the player can afford it: 500 coins for a price
    /// of 300 leaves 200 and returns true. The empty slot 0 returns false, and price must parse as
    /// an integer.
    /// </summary>
    bool checkCoins()
    {
        CarModel carData = AssetsManager.carData[CarShower.selecetIndex];
        if(carData==null) return false;
        int myCoins = PlayerPrefs.GetInt("coins");
        print("coins:"+myCoins + "carData.price:" + carData.price);
        if(myCoins>=int.Parse(carData.price)){
            myCoins -= int.Parse(carData.price);
            PlayerPrefs.SetInt("coins",myCoins);
            return true;
        }
        return false;
    }

    public void changeSelect()
    {
        if(AssetsManager.carData==null){
            return;
        }
        Debug.Log("jjj");
	   // The early returns leave the screen unchanged until the config is loaded, and for slot 0.
	   CarModel carData = AssetsManager.carData[CarShower.selecetIndex];
        if (carData == null)
        {
            return;
        }
        Debug.Log("carData=" + carData.ToString());
		// Each stat bar is sized from its own stat at 45 units per point; 3 gives a width of 135.
		ACC_label.transform.localScale = new Vector3(int.Parse(carData.aSpeed)*45,25,1);
		SPD_label.transform.localScale = new Vector3(int.Parse(carData.maxSpeed) * 45,25,1);
		LIFE_label.transform.localScale = new Vector3(int.Parse(carData.life) * 45,25,1);
		CTRL_label.transform.localScale = new Vector3(int.Parse(carData.control) * 45,25,1);
		CoinNum_label.text = PlayerPrefs.GetInt("coins")+"";
	    // carIsLock is true for an unlocked car, which is shown as OWNED instead of its price.
	    Price_label.text = AssetsManager.carIsLock(CarShower.selecetIndex)?"OWNED":""+carData.price;
	    // Handles exactly three cars, with names and locks indexed from 0 for cars 1..3. The
	    // picked car shows Play when unlocked, otherwise Buy and its lock, while the other cars
	    // hide their name and lock.
	    for(int i=1 ; i<=3; i ++){
            if (i == CarShower.selecetIndex)
            {
                Play_Button.SetActiveRecursively(AssetsManager.carIsLock(i));
			    Buy_Button.SetActiveRecursively(!AssetsManager.carIsLock(i));
			    names[i-1].SetActiveRecursively(true);
                locks[i - 1].SetActiveRecursively(!AssetsManager.carIsLock(i));
            }
            else
            {
				names[i-1].SetActiveRecursively(false);
                locks[i - 1].SetActiveRecursively(false);
            }
		
	    }

	    changeTips();
    }

    private void changeTips()
    {
    }
}
