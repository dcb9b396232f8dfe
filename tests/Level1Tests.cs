// Level 1 with the pieces every level shares, played through the host.
using StandIn;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Each test builds a fresh Game, so saved prefs and the seed start the same every time.
	/// </summary>
	public class Level1Tests
	{
		/// <summary>Brush, cup, towel, comb (one stray hair a stroke), perfume: the bag is next.</summary>
		static readonly string[] Tools = {
			"wait 7.6", "drag banchai[0] mieng 3.5", "wait 1.2", "drag cocnuoc[0] mieng", "wait 9",
			"drag khanmat[0] face 3.2", "wait 1.2", "drag luoc[0] tocroi[0] 1.2", "wait 0.4",
			"drag luoc[0] tocroi[1] 1.2", "wait 0.4", "drag luoc[0] tocroi[2] 1.2", "wait 1.2",
			"drag nuochoa[0] dau", "wait 7", "tap tui[0]", "wait 2.2" };

		/// <summary>
		/// Drags each dodac[i] onto its own manhDoDac[i] slot, 0.4 s apart, then waits 12 s so the
		/// finish panel has appeared before the callers check it.
		/// </summary>
		static void Pack(Game game)
		{
			for (int i = 0; i < 5; i++)
				game.Do("drag dodac[" + i + "] manhDoDac[" + i + "]", "wait 0.4");
			game.Do("wait 12");
		}

		static bool Lit(Game game, int star)
		{
			// A star counts as lit only when its x scale is exactly 1; a star that is only partly
			// scaled up is not lit.
			return game.Object("star[" + star + "]").transform.localScale.x == 1;
		}

		[Fact]
		public void PlaysToTheEndAndAnItemDroppedOffItsSlotGoesBack()
		{
			using Game game = new Game("Level1");
			// Merely opening Level1 stores nowplay=1; the stub's SetInt prints each write with the
			// "prefs: " prefix.
			Assert.True(game.Saw("prefs: nowplay=1"));
			game.Do("wait 7.6");
			// After the 7.6 s intro, the hint hand rests on the brush.
			Assert.Equal(game.Object("banchai[0]").transform.position, game.Object("tayhuongdan").transform.position);
			game.Do(Tools);
			Assert.True(game.CanTouch("dodac[0]"));
			Vector3 home = game.Object("dodac[0]").transform.position;
			// Drops dodac[0] on another item's slot, manhDoDac[1], so the test can check it
			// returns to its start and stays touchable.
			game.Do("drag dodac[0] manhDoDac[1]", "wait 0.4");
			Assert.Equal(home, game.Object("dodac[0]").transform.position);
			Assert.True(game.CanTouch("dodac[0]"));
			Pack(game);
			Assert.True(game.Saw("prefs: level2=2"));
			Assert.True(game.Object("stick[5]").activeSelf);
			Assert.True(Lit(game, 0) && Lit(game, 1) && Lit(game, 2));
			Assert.True(game.CanTouch("button[0]") && game.CanTouch("button[1]") && game.CanTouch("button[2]"));
		}

		[Fact]
		public void ToolsReleasedEarlyOrOffTheMouthGoBackAndCanBeUsedAgain()
		{
			using Game game = new Game("Level1");
			// Releases the brush after 1 s, short of the 3.5 s the full run uses; banchai[1] marks
			// where the brush goes back to.
			game.Do("wait 7.6", "drag banchai[0] mieng 1", "wait 0.4");
			Assert.Equal(game.Object("banchai[1]").transform.position, game.Object("banchai[0]").transform.position);
			Assert.True(game.CanTouch("banchai[0]"));
			Assert.False(game.CanTouch("cocnuoc[0]"));
			// Brushes long enough this time, then drops the cup on dau instead of the mouth: the
			// cup comes back and action[6] never plays.
			game.Do("drag banchai[0] mieng 2.3", "wait 1.2", "drag cocnuoc[0] dau", "wait 0.4");
			Assert.True(game.CanTouch("cocnuoc[0]"));
			Assert.DoesNotContain("sound: action[6]", Player.Log);
			game.Do("drag cocnuoc[0] mieng", "wait 9");
			Assert.True(game.CanTouch("khanmat[0]"));
		}

		[Theory]
		[InlineData("button[0]", "LoadLevel")]
		[InlineData("button[1]", "Level1")]
		[InlineData("button[2]", "SelectLevel")]
		public void ResultButtonsOpenTheirScenes(string button, string scene)
		{
			using Game game = new Game("Level1");
			game.Do(Tools);
			Pack(game);
			game.Do("tap " + button, "wait 0.6");
			Assert.Equal(scene, Player.SceneName);
			// Replay reopens Level1, so its scene line is logged twice (the first open plus the
			// reload); every other button logs its scene once.
			Assert.Equal(scene == "Level1" ? 2 : 1, game.Count("scene: " + scene));
			if (scene == "LoadLevel")
			{
				game.Do("wait 8");
				Assert.Equal("Level2", Player.SceneName);
			}
		}

		[Fact]
		public void ASlowerPlayEarnsFewerStars()
		{
			using Game game = new Game("Level1");
			// Idling 60 s before the same play costs the third star.
			game.Do("wait 60");
			game.Do(Tools);
			Pack(game);
			Assert.True(Lit(game, 0) && Lit(game, 1));
			Assert.False(Lit(game, 2));
		}

		[Fact]
		public void SettingsMenuAndSoundButtonsWorkInTheLevel()
		{
			using Game game = new Game("Level1");
			game.Do("tap Setting", "wait 1.1");
			Assert.True(game.CanTouch("home") && game.CanTouch("moreGame") && game.CanTouch("musicOff"));
			game.Do("tap musicOff", "wait 7");
			// With music off, the log holds no sound line at all, even after 7 s.
			Assert.Equal(0, AudioListener.volume);
			Assert.DoesNotContain(Player.Log, line => line.StartsWith("sound:"));
			game.Do("tap musicOn", "wait 3", "tap moreGame");
			Assert.Equal(1, AudioListener.volume);
			Assert.True(game.Saw("sound: cholau[0]"));
			Assert.Contains(Player.Log, line => line.StartsWith("open url: market://search"));
			game.Do("tap home", "wait 0.4");
			// Going home stores LoadLoad=0 before SelectLevel opens.
			Assert.True(game.Saw("prefs: LoadLoad=0"));
			Assert.Equal("SelectLevel", Player.SceneName);
		}

		[Fact]
		public void TheLevelShowsTheSoundOnButtonWhenSoundWasLeftOff()
		{
			using Game game = new Game("Level1", extra: () => SoundManager.checkSoundOff = false);
			game.Do("tap Setting", "wait 1.1");
			Assert.True(game.CanTouch("musicOn"));
			Assert.False(game.CanTouch("musicOff"));
		}
	}
}
