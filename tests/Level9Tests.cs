// Level 9, outfit, dance and medal, played through the host. The picks only choose which prepared
// object is shown (same code for every index), so one of each suffices.
using StandIn;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class Level9Tests
	{
		/// <summary>
		/// Decorate picks one item in each of three menus and confirms with ok. The first test
		/// checks the results: iconTrangSuc[2] shows trangsucGiay[9], iconLogo[1] shows
		/// logoLucy[1], and iconTrangTri[3] shows trangtriLucy[3].
		/// </summary>
		static void Decorate(Game game)
		{
			game.Do("wait 7", "tap giay", "wait 0.6", "tap iconTrangSuc[2]", "tap ExitGiayLv9", "wait 0.6", "tap ao", "wait 1.7",
				"tap iconLogo[1]", "tap iconRight[0]", "wait 1.1", "tap iconTrangTri[3]", "tap ok");
		}

		/// <summary>Watches for the next cue (a lane's tap icon lights up), as a player does; returns it.</summary>
		static string NextCue(Game game)
		{
			// 600 polls of 0.02 s allow up to 12 s of game time before the test fails.
			for (int frame = 0; frame < 600; frame++)
			{
				for (int i = 0; i < 4; i++)
				{
					// A lit icon is ignored while tuong is touchable, so only a lane lit without
					// the wall counts as a cue.
					if (game.CanTouch("iconClick[" + i + "]") && !game.CanTouch("tuong"))
						return "iconClick[" + i + "]";
				}
				game.Do("wait 0.02");
			}
			Assert.Fail("no cue came");
			return null;
		}

		/// <summary>
		/// The tests read the y scale of healthBar[1] as the bar's fill: 0.25 after one hit and 1
		/// after four.
		/// </summary>
		static float Bar(Game game)
		{
			return game.Object("healthBar[1]").transform.localScale.y;
		}

		[Fact]
		public void DanceShowEndsWithTheMedalOnLucy()
		{
			using Game game = new Game("Level9");
			Decorate(game);
			Assert.True(game.Object("trangsucGiay[9]").activeSelf);
			Assert.True(game.Object("logoLucy[1]").activeSelf);
			Assert.True(game.Object("trangtriLucy[3]").activeSelf);
			for (int step = 0; step < 4; step++)
				game.Do("tap " + NextCue(game), "wait 1");
			// No "touch at" lines means every tap reached its cue icon, not nothing and not the
			// wall.
			Assert.DoesNotContain(Player.Log, line => line.StartsWith("touch at"));
			Assert.Equal(1, Bar(game), 2);
			game.Do("wait 5");
			Assert.True(game.CanTouch("phaohoa[0]"));
			game.Do("tap phaohoa[0]", "wait 11");
			// The fireworks alone do not unlock level 10; the medal still has to be placed.
			Assert.False(game.Saw("prefs: level10=10"));
			// Dropping the medal on ao misses, so huychuong[0] returns to huychuong[1]'s x.
			game.Do("drag huychuong[0] ao", "wait 0.4");
			Assert.Equal(game.Object("huychuong[1]").transform.position.x, game.Object("huychuong[0]").transform.position.x, 2);
			Assert.True(game.CanTouch("huychuong[0]"));
			game.Do("drag huychuong[0] huychuong[2]", "wait 11");
			Assert.True(game.Saw("prefs: level10=10"));
			Assert.True(game.Object("huychuong[2]").GetComponent<SpriteRenderer>().enabled);
			Assert.True(game.Object("stick[5]").activeSelf);
			Assert.Equal(1, game.Object("star[2]").transform.localScale.x, 2);
			Assert.True(game.CanTouch("button[0]"));
		}

		[Fact]
		public void SecondTapOnTheSameCueReachesTheWall()
		{
			using Game game = new Game("Level9");
			Decorate(game);
			string cue = NextCue(game);
			game.Do("tap " + cue);
			Assert.True(game.CanTouch(cue));
			// A second tap while the cue is still lit reaches tuong, and the bar shows 0.25 from
			// the first tap only.
			game.Do("tap " + cue, "wait 0.5");
			Assert.True(game.Saw("touch at " + cue + " reaches tuong"));
			Assert.Equal(0.25f, Bar(game), 2);
		}

		[Fact]
		public void MissedCueIsFollowedByOneInAnotherLane()
		{
			using Game game = new Game("Level9");
			Decorate(game);
			string missed = NextCue(game);
			// The cue is left untapped for 0.5 s so it passes. The next cue must come from another
			// lane, and one hit on it gives 0.25.
			game.Do("wait 0.5");
			Assert.False(game.CanTouch(missed));
			string next = NextCue(game);
			Assert.NotEqual(missed, next);
			game.Do("tap " + next, "wait 0.5");
			Assert.Equal(0.25f, Bar(game), 2);
		}
	}
}
