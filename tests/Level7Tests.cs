// Level 7, the cheer dance, played through the host's scene.
using UnityEngine;
using Xunit;

namespace Tests
{
	public class Level7Tests
	{
		/// <summary>Pompoms, ok, lights: the dance icons are in place and the first icon starts falling.</summary>
		static Game ToTheDance()
		{
			Game game = new Game("Level7");
			game.Do("wait 7", "tap hop[0]", "wait 1", "tap ok", "wait 1.5", "tap iconDen[0]", "wait 2.5");
			return game;
		}

		/// <summary>Watches the four lanes until one icon lights up (its falling icon is in the ring).</summary>
		static string Cue(Game game)
		{
			for (int frame = 0; frame < 1000; frame++)
			{
				for (int i = 0; i < 4; i++)
				{
					if (game.CanTouch("iconClick[" + i + "]"))
						return "iconClick[" + i + "]";
				}
				game.Do("wait 0.02");
			}
			Assert.Fail("no cue came");
			return null;
		}

		[Fact]
		public void FourTapsOnCueThenFireworksFinishTheLevel()
		{
			using Game game = ToTheDance();
			for (int step = 0; step < 4; step++)
			{
				string cue = Cue(game);
				game.Do("tap " + cue);
				while (game.CanTouch(cue))
					game.Do("wait 0.02");
			}
			Assert.False(game.CanTouch("phaohoa[0]"));
			game.Do("wait 7.2");
			Assert.Equal(1, game.Object("healthBar[1]").transform.localScale.y, 3);
			Assert.True(game.CanTouch("phaohoa[0]"));
			game.Do("tap phaohoa[0]", "wait 16");
			Assert.True(game.Saw("prefs: level8=8"));
			Assert.True(game.Object("stick[5]").activeSelf);
			game.Do("wait 5");
			Assert.True(game.CanTouch("button[0]"));
			Assert.Equal(1, game.Object("star[2]").transform.localScale.x, 3);
		}

		[Fact]
		public void TapsOffTheCueReachNothingOrTheWall()
		{
			using Game game = ToTheDance();
			game.Do("tap iconClick[0]", "wait 0.5");
			Assert.True(game.Saw("touch at iconClick[0] hits nothing"));
			Assert.Equal(0, game.Object("healthBar[1]").transform.localScale.y);
			string cue = Cue(game);
			game.Do("tap " + cue, "wait 0.1", "tap " + cue, "wait 0.5");
			Assert.True(game.Saw("touch at " + cue + " reaches tuong"));
			Assert.Equal(0.25f, game.Object("healthBar[1]").transform.localScale.y, 3);
		}
	}
}
