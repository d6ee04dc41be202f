/*
 * Loads car stats from Config.xml in the data folder's StreamingAssets into a static array that
 * the car-select screen indexes by the 1-based selected car. init must run before any lookup, and
 * isLoad turns true only after every car element has been read.
 */
using UnityEngine;
using System.Xml;
using System.Security.Cryptography;

/// <summary>
/// 用于读取资源配置文件
/// </summary>
/// 
public class CarModel
{
    public string carName = "";
    public string life = "";
    public string aSpeed = "";
    public string maxSpeed = "";
    public string control = "";
    public string price = "";
    public bool unLock = false;
}

public class AssetsManager : MonoBehaviour
{
    public static CarModel[] carData = null;
    public static bool isLoad = false;
    public static XmlDocument xml = null;

    private static string xmlPath = "/StreamingAssets";
    private static string xmlName = "/Config.xml";
    private static int MAX_TOP_NUM = 5;

    public static void init()
    {
        xml = new XmlDocument();
        xml.Load(Application.dataPath + xmlPath + xmlName);
        XmlNodeList cars = xml.GetElementsByTagName("car");
        // Slot 0 stays null so the Nth car element lands at index N; the third element, for
        // example, becomes carData[3] and reads its saved flag from key unlock3.
        carData = new CarModel[cars.Count + 1];
        for (int i = 0; i < cars.Count; i++)
        {
            XmlElement car = (XmlElement)cars[i];
            CarModel model = new CarModel();
            model.carName = car.GetAttribute("carName");
            model.life = car.GetAttribute("life");
            model.aSpeed = car.GetAttribute("aSpeed");
            model.maxSpeed = car.GetAttribute("maxSpeed");
            model.control = car.GetAttribute("control");
            model.price = car.GetAttribute("price");
            // A car bought earlier stays unlocked (GameConfig.unlockCar saves it).
            model.unLock = car.GetAttribute("unLock") == "true" || PlayerPrefs.GetInt("unlock" + (i + 1)) == 1;
            carData[i + 1] = model;
        }
        isLoad = true;
    }

    /// <summary>
    /// Returns true when the car at index is unlocked, and false for the empty slot 0.
    /// </summary>
    public static bool carIsLock(int index)
    {
        CarModel carData = AssetsManager.carData[index];
        if(carData==null) return false;
        return carData.unLock;
    }

}
