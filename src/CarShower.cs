/*
 * Arranges the cars under this object for the selection screen and moves the highlight between
 * them. Awake lays them out small in a row. Update spins the chosen car and turns a horizontal
 * swipe into prevCar or nextCar. Both clamp the shared 1-based selecetIndex and call tweenCar,
 * which enlarges and centres the chosen car and spreads the rest to either side. SelectCarUI also
 * reads the static index to look up the car's data.
 */
using UnityEngine;

public class CarShower : MonoBehaviour
{

    private Vector2 oldLocal;

    /// <summary>
    /// True from a touch's start until the touch ends or one swipe has been acted on, so one drag
    /// moves the selection by at most one car.
    /// </summary>
    private bool teached = false;
    public static int selecetIndex = 1;
    public static CarShower instance;
    private GameObject _selectObject = null;
    private Vector3 posVec = new Vector3(0, 25, 100);
    private Vector3 rotVec = new Vector3(282, -180, -123.2474f);
    private Vector3 locRotVec = new Vector3(270, 64, 180);
    private int MAX_CARS;
    private float ROTATION_SPEED = 1.5f;

    void Awake()
    {
        instance = this;
        initCars();
    }

	//初始化Car位置
    void initCars()
	{
        Debug.Log("initcars");
	    GameObject t = this.gameObject;
	    int num =  t.transform.childCount;
        if (num < 1) return;
        MAX_CARS = num;
        // Cars are found by the names Car1..CarN, where N is the child count, and each must exist
        // because Find's result is used directly; Car1 sits at x 55, Car2 at 45, and so on, all at
        // scale 15.
        for (int i = 1; i < num+1; i++ )
        {
            GameObject.Find("Car" + i).transform.position = new Vector3(65 - i * 10, posVec.y, posVec.z);
            iTween.ScaleTo(GameObject.Find("Car" + i), iTween.Hash("z", 15, "y", 15, "x", 15, "time", 0.5));
        }
    }

    void Update()
    {
        if (_selectObject != null) { _selectObject.transform.Rotate(0, 0, ROTATION_SPEED); }
        //触屏响应
        if (Input.touchCount >= 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                oldLocal.x = Input.GetTouch(0).position.x;
                oldLocal.y = Input.GetTouch(0).position.y;
                teached = true;
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
            {
                teached = false;
            }
        }

        if (teached)
        {
            // A finger moving more than 100 pixels right shows the previous car, and more than 100
            // pixels left shows the next.
            if (Input.GetTouch(0).position.x - oldLocal.x > 100)
            {
                oldLocal.x = Input.GetTouch(0).position.x;
                teached = false;
                prevCar();
                SelectCar_UI.instance.changeSelect();
            }
            else if (oldLocal.x - Input.GetTouch(0).position.x > 100)
            {
                oldLocal.x = Input.GetTouch(0).position.x;
                teached = false;
                nextCar();
                SelectCar_UI.instance.changeSelect();
            }
        }
    }
    /// <summary>
    /// 当前选中Car右侧动画
	/// 点击下一个车辆切换
    /// </summary>
    public void nextCar()
    {
        selecetIndex++;
        // At either end the index is clamped back and no animation runs; with 3 cars, index 3
        // becomes 4, is reset to 3, and the method returns.
        if (selecetIndex > MAX_CARS)
        {
            selecetIndex = MAX_CARS;
            return;
        }
        tweenCar();

    }
    /// <summary>
    /// 当前选中Car左侧动画
	/// 点击上一个车辆切换
    /// </summary>
    public void prevCar()
    {
        selecetIndex--;
        if (selecetIndex < 1)
        {
            selecetIndex = 1;
            return;
        }
        tweenCar();
    }
    /// <summary>
    /// 车辆切换动画执行
    /// </summary>
    public void tweenCar()
    {
        // The child count of the object named CarShower caps the index again in case it exceeds
        // the cars present.
        GameObject t = GameObject.Find("CarShower");    
	    int num =  t.transform.childCount;
	   GameObject carChil = null;
	   if(selecetIndex>num){
		   selecetIndex = num;
	   }
	   
	    // The previous pick shrinks back to scale 15 and its resting rotation before the new one
	    // is taken.
	    if (_selectObject != null)
        {
            iTween.ScaleTo(_selectObject, iTween.Hash("z", 15, "y", 15, "x", 15, "time", 0.5));
            iTween.RotateTo(_selectObject, iTween.Hash("x", locRotVec.x, "y", locRotVec.y, "z", locRotVec.z));
            _selectObject = null;
        }

	   _selectObject = GameObject.Find("Car"+selecetIndex);
        
        if (_selectObject == null) return;

	    for(int i = 1; i < num+1; i ++){
		   carChil  = GameObject.Find("Car"+i);
		   if(carChil==null) continue;
            if (i == selecetIndex)
            {

                iTween.ScaleTo(carChil, iTween.Hash("z", 30, "y", 30, "x", 30, "time", 0.5));
                iTween.MoveTo(carChil, iTween.Hash("z", posVec.z, "y", posVec.y, "x", posVec.x,"islocal",true, "time", 0.5));
                iTween.RotateTo(carChil, iTween.Hash("x", rotVec.x, "y", rotVec.y, "z", rotVec.z, "time", 0.5));
            }
            else if (selecetIndex > 1)
            {
                if(i <selecetIndex)
                    iTween.MoveTo(carChil, iTween.Hash("islocal",true, "z", 90, "y", 20, "x", (i - selecetIndex - 1) * 90, "time", 0.5));
                else if (i > selecetIndex)
                    iTween.MoveTo(carChil, iTween.Hash("islocal",true, "z", 90, "y", 20, "x", (i - selecetIndex + 1) * 90, "time", 0.5));
            }
            else
            {
                 if (i != selecetIndex)
                    iTween.MoveTo(carChil, iTween.Hash("islocal",true, "z", 90, "y", 20, "x", 90 * (i - 1 + 1), "time", 0.5));
            }
	    }


    }
}
