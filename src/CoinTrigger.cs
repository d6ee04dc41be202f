/*
 * Collects a coin when the player touches it during normal play. It spawns the coin sprite, parks
 * this coin at the origin, plays a sound and adds one to the score.
 */
using UnityEngine;

public class CoinTrigger : MonoBehaviour
{
    public GUITexture coinSprite;
    public int id;
    Transform _transform;
  
    void Awake()
    {
        _transform = this.gameObject.transform;
    }
	
	/**
     * 碰到player
     */
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == Constant.Player && Player.gameState == Constant.State_Normal)
        {
            GUITexture temp = (GUITexture)Instantiate(coinSprite);
            temp.pixelInset = new Rect(-100f, temp.pixelInset.y, temp.pixelInset.width, temp.pixelInset.height);
            _transform.position = new Vector3(0, 0, 0);
            initPosition();
            SoundsManager.instance.getCoinSounds();
            Player.addScore(1);
        }
        
    }
	
	// Update is called once per frame
	void Update ()
    {
        _transform.Rotate(0, 0, 1.5f);
	}
	/**
	 * 金币位置随机
	 */
	void initPosition(){

        // Only the coin with id 5 respawns the whole row, so earlier coins stay parked at the
        // origin until it is taken.
        if (id == 5)
        {
            CoinInit.resetPosition();
        }
	}
}
