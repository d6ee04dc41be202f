// Stand-in for the ad SDK: it shows no ads and logs each request. Banner positions are
// AdUnionBannerPos's numbers.
using UnityEngine;

public class AdunionIns
{
	public static readonly AdunionIns Instance = new AdunionIns();

	public void InitAdunionInsCs() { Debug.Log("Ads: init"); }

	public void ShowFullScreenAdCs(string place) { Debug.Log("Ads: full screen " + place); }

	public void ShowBannerAdCs(int position) { Debug.Log("Ads: banner at " + position); }
}
