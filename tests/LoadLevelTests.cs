// The loading screen "LoadLevel" (Loadings), run for both routes and the ad policy cases.
using StandIn;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Two routes go through LoadLevel: from Start to SelectLevel, and from a finished level to the
	/// next one. A third case forces remote ad case 1.
	/// </summary>
	public class LoadLevelTests
	{
		[Fact]
		public void FromTheStartScreenItOpensTheLevelSelectAfterTheAd()
		{
			using Game game = new Game("Start");
			// The 1.1 s wait covers the Play pulse before the loading screen opens.
			game.Do("tap Play", "wait 1.1");
			Assert.Equal("LoadLevel", Player.SceneName);
			// After 1.8 s more there is still no ad. 0.3 s later the ad, bgSound[0] and the switch
			// to SelectLevel have all happened.
			game.Do("wait 1.8");
			Assert.Equal("LoadLevel", Player.SceneName);
			Assert.False(game.Saw("interstitial shown"));
			game.Do("wait 0.3");
			Assert.True(game.Saw("interstitial shown"));
			Assert.True(game.Saw("sound: bgSound[0]"));
			Assert.Equal("SelectLevel", Player.SceneName);
			Assert.True(game.Saw("prefs: LoadLoad=1"));
		}

		[Fact]
		public void TowardsALevelItOpensTheNextLevelWithItsMusicBand()
		{
			// What a level's Next button leaves behind: nowplay 4 was just finished.
			using Game game = new Game("LoadLevel", extra: () =>
			{
				// With startlevel 0 and nowplay 4, the next scene is Level5, that is nowplay plus
				// one, with bgSound[1].
				PlayerPrefs.SetInt("startlevel", 0);
				PlayerPrefs.SetInt("nowplay", 4);
			});
			game.Do("wait 2.1");
			Assert.True(game.Saw("interstitial shown"));
			Assert.True(game.Saw("sound: bgSound[1]"));
			Assert.Equal("Level5", Player.SceneName);
		}

		[Fact]
		public void CaseOneShowsTheAdFirstAndLeavesAtLoadTime()
		{
			using Game game = new Game("LoadLevel", extra: () =>
			{
				// With caseToUse 1 the ad is already logged when the constructor returns, and
				// Canvas is still hidden.
				PlayerPrefs.SetInt("startlevel", 20);
				GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().caseToUse = 1;
			});
			Assert.True(game.Saw("interstitial shown"));
			Assert.False(game.Object("Canvas").activeSelf);
			game.Do("wait 0.6");
			Assert.True(game.Object("Canvas").activeSelf);
			// Timeline: Canvas shows by 0.6 s, the scene is still LoadLevel at 5.4 s, and it is
			// SelectLevel by 5.6 s.
			game.Do("wait 4.8");
			Assert.Equal("LoadLevel", Player.SceneName);
			game.Do("wait 0.2");
			Assert.Equal("SelectLevel", Player.SceneName);
		}
	}
}
