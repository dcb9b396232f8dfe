// The level select "SelectLevel": unlock chain, intro and skip, level pick, settings menu, way back
// home.
using StandIn;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Most tests tap skip[0] and wait 0.6 s so the level buttons come up without the intro.
	/// </summary>
	public class SelectLevelTests
	{
		/// <summary>
		/// A sprite counts as lit only when its red channel is exactly 1; any darker tint counts as
		/// locked.
		/// </summary>
		static bool Bright(Game game, string name)
		{
			return game.Object(name).GetComponent<SpriteRenderer>().color.r == 1;
		}

		[Fact]
		public void OnlyAnUnbrokenChainOfSavedLevelsIsOpen()
		{
			using (Game fresh = new Game("SelectLevel"))
			{
				fresh.Do("tap skip[0]", "wait 0.6");
				Assert.True(Bright(fresh, "level[0]") && fresh.CanTouch("level[0]"));
				Assert.False(Bright(fresh, "level[1]") || fresh.CanTouch("level[1]"));
				// With no saves, the hand tayhuongdan sits on level[0].
				Assert.Equal(fresh.Object("level[0]").transform.position, fresh.Object("tayhuongdan").transform.position);
			}
			using Game saved = new Game("SelectLevel", extra: () =>
			{
				// level2 and level3 are saved but level4 is not, so the chain stops at level[2].
				// level5 alone does not open level[4].
				PlayerPrefs.SetInt("level2", 2);
				PlayerPrefs.SetInt("level3", 3);
				PlayerPrefs.SetInt("level5", 5);
				PlayerPrefs.SetInt("nowplay", 3);
			});
			saved.Do("tap skip[0]", "wait 0.6");
			for (int i = 0; i < 5; i++)
			{
				Assert.Equal(i < 3, Bright(saved, "level[" + i + "]"));
				Assert.Equal(i < 3, Bright(saved, "numberLevel[" + i + "]"));
				Assert.Equal(i < 3, saved.CanTouch("level[" + i + "]"));
				// Of the five number labels, only numberLevel[2], the last open one, has its
				// Animator running, and the hand sits on that level.
				Assert.Equal(i == 2, saved.Object("numberLevel[" + i + "]").GetComponent<Animator>().enabled);
			}
			Assert.Equal(saved.Object("level[2]").transform.position, saved.Object("tayhuongdan").transform.position);
		}

		[Fact]
		public void TheIntroNarratesThenOpensTheLevels()
		{
			using Game game = new Game("SelectLevel");
			// The boat's start position is kept to prove the intro moves it.
			Vector3 boat = game.Object("thuyen").transform.position;
			game.Do("wait 2.1");
			Assert.True(game.Saw("sound: introSound[0]"));
			Assert.NotEqual(boat, game.Object("thuyen").transform.position);
			// Timeline: introSound[0] by 2.1 s, introSound[1] by 11.6 s, levels still locked at
			// 19.1 s and touchable by 19.7 s.
			game.Do("wait 9.5");
			Assert.True(game.Saw("sound: introSound[1]"));
			game.Do("wait 7.5");
			Assert.False(game.CanTouch("level[0]"));
			game.Do("wait 0.6");
			Assert.True(game.CanTouch("level[0]"));
			// At the end of the intro, intro[0] rests at intro[2]'s position.
			Assert.Equal(game.Object("intro[2]").transform.position, game.Object("intro[0]").transform.position);
		}

		[Fact]
		public void SkipEndsTheIntroAtOnce()
		{
			using Game game = new Game("SelectLevel");
			game.Do("wait 3", "tap skip[0]");
			// Skip deactivates introSound[0] at once, and introSound[1] never plays in the next 10
			// s.
			Assert.False(game.Object("introSound[0]").activeSelf);
			game.Do("wait 0.6");
			Assert.True(game.CanTouch("level[0]"));
			Assert.Equal(game.Object("skip[2]").transform.position, game.Object("skip[0]").transform.position);
			game.Do("wait 10");
			Assert.False(game.Saw("sound: introSound[1]"));
		}

		[Fact]
		public void AnOpenLevelLoadsThroughTheLoadingScreenALockedOneDoesNot()
		{
			using Game game = new Game("SelectLevel", extra: () => PlayerPrefs.SetInt("level2", 2));
			// Only level2 is saved, so tapping level[2] does nothing: no nowplay write and no
			// scene change.
			game.Do("tap skip[0]", "wait 0.6", "tap level[2]", "wait 0.6");
			Assert.False(game.Saw("prefs: nowplay=2"));
			Assert.Equal("SelectLevel", Player.SceneName);
			game.Do("tap level[1]");
			// Right after the tap level[0] is untouchable, so no second pick can start before
			// LoadLevel opens 0.5 s later.
			Assert.False(game.CanTouch("level[0]"));
			game.Do("wait 0.5");
			Assert.Equal("LoadLevel", Player.SceneName);
			// level[1] writes nowplay 1, and the loading screen then opens Level2.
			Assert.Equal(1, PlayerPrefs.GetInt("nowplay"));
			game.Do("wait 2.1");
			Assert.Equal("Level2", Player.SceneName);
		}

		[Fact]
		public void SettingsMenuOpensSwapsMusicLinksAndCloses()
		{
			using Game game = new Game("SelectLevel");
			game.Do("tap Setting", "wait 1.2");
			// After 1.2 s the menu's home button sits at homePos.
			Assert.Equal(game.Object("homePos").transform.position, game.Object("home").transform.position);
			Assert.True(game.CanTouch("musicOff"));
			game.Do("tap musicOff");
			// musicOff sets AudioListener.volume to 0 and swaps itself for musicOn; musicOn brings
			// the volume back to 1.
			Assert.Equal(0, AudioListener.volume);
			Assert.True(game.CanTouch("musicOn"));
			Assert.False(game.CanTouch("musicOff"));
			game.Do("tap musicOn", "tap moreGame");
			Assert.Equal(1, AudioListener.volume);
			Assert.True(game.CanTouch("musicOff"));
			Assert.True(game.Saw("open url: market://search?q=pub:Sample+Publisher"));
			game.Do("tap Setting", "wait 1.1");
			Assert.False(game.CanTouch("home") || game.CanTouch("musicOff") || game.CanTouch("moreGame"));
			// Closing the menu sends home back onto Setting's position and leaves none of the menu
			// buttons touchable.
			Assert.Equal(game.Object("Setting").transform.position, game.Object("home").transform.position);
		}

		[Fact]
		public void HomeSelectGoesBackToStart()
		{
			using Game game = new Game("SelectLevel");
			// HomeSelect switches to Start at once, without the loading screen that level picks
			// use.
			game.Do("tap HomeSelect");
			Assert.Equal("Start", Player.SceneName);
		}
	}
}
