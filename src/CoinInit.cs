/*
 * Places the six coins named coin1..coin6 in one random lane ahead of the player. resetPosition
 * walks them in array order, so coin 0 picks the lane and the other five reuse it.
 */
using UnityEngine;

/// <summary>
/// 初始化金币位置X轴，Y轴，Z轴
/// </summary>
public class CoinInit : MonoBehaviour {

    private static GameObject _player;
    public static int[] CoinPosition = { 25, 1, -23 };
    public static int pos = 0;

    private static GameObject[] _coinList = new GameObject[6];
    void Awake()
    {
        _player = GameObject.Find("Player");
        for (int i = 0; i < 6; i++) {
            _coinList [i] = GameObject.Find ("coin"+(i+1));
        }
    }

    /// <summary>
    /// 当方法被调用时，会随机获取金币的位置
    /// </summary>
    public static Vector3 getCoinPosition(int id)
    {
        if (id == 0)
        {
            // Values 0-1, 2-3 and 4-5 map to lanes at x 25, 1 and -23, each with a one-in-three
            // chance.
            pos = Random.Range(0, 6);
            if (pos < 2) { pos = 0; }
            else if (pos >= 2 && pos < 4) { pos = 1; }
            else
            { pos = 2; }
        }
        // Coin id 3, for example, lands 1150 units ahead of the player.
        return new Vector3(CoinPosition[pos], 5, _player.transform.position.z + 1000 + id * 50);
    }

    /// <summary>
    /// 当调用此方法时为重置金币的位置
    /// </summary>
    public static void resetPosition()
    {
        foreach (GameObject coin in _coinList)
        {
            coin.transform.position = getCoinPosition(System.Array.IndexOf(_coinList, coin));
        }
    }
}
