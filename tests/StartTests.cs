/*
 * Checks that after ten frames the start screen has logged ad setup in order, plays music and has
 * loaded car data.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartScreenOpens()
	{
		Play.Fresh();
		Play.Run("frames 10");
		Assert.Equal(new[] { "Ads: init", "Ads: banner at 7", "Ads: full screen gamestart" }, Host.log.ToArray()[..3]);
		Assert.True(Play.Find("MainMusic").GetComponent<AudioSource>().isPlaying);
		Assert.Equal("Car3", AssetsManager.carData[3].carName);
	}
}
