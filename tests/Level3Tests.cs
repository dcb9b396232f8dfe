// Level 3, ten repair and clean-up tools in order, played through the host.
using StandIn;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Each test builds its own Game on the "Level3" scene and disposes it through using. Play
	/// replays the first rows of Steps, so a test can start just after a chosen step.
	/// </summary>
	public class Level3Tests
	{
		/// <summary>The ten steps, each drop followed by its finishing time, after the 6 s intro.</summary>
		static readonly string[][] Steps =
		{
			new[] { "wait 6.1", "drag tovit[0] popupNhayNgua[1]", "wait 8.1" },
			new[] { "drag taycam[0] popupNhayNgua[1]", "wait 2.1" },
			new[] { "drag bua[0] popupNhayNgua[1]", "wait 9.5" },
			new[] { "drag iconBongTay[0] popupBongTay[2]", "wait 0.6", "drag iconBongTay[1] popupBongTay[2]", "wait 1.6" },
			new[] { "drag keo[0] popupBongTay[2]", "wait 1.6" },
			new[] { "drag choi[0] popupBongTay[2] 3.5", "wait 2.6" },
			new[] { "drag chuoiday[0] chuoiday[2]", "wait 1.6" },
			new[] { "drag binhxit[0] vetban 3.5", "wait 1.1" },
			new[] { "drag maysay[0] vetban 5.5", "wait 2.1" },
			new[] { "drag iconxepdo[0] iconxepdoPos[0]", "wait 1.6", "drag iconxepdo[1] iconxepdoPos[1]", "wait 1.6",
				"drag iconxepdo[2] iconxepdoPos[2]", "wait 9.5" },
		};

		/// <summary>
		/// Play(n) runs rows 0 to n-1 of Steps in order. n must lie between 0 and 10, because Steps
		/// has ten rows. For example, Play(5) ends after the scissors row and leaves the broom row
		/// next. The caller owns the returned Game and must dispose it.
		/// </summary>
		static Game Play(int steps)
		{
			Game game = new Game("Level3");
			// Rows run strictly in order, and each row ends with a wait long enough for the next
			// tool to be touchable when the following drag starts.
			for (int i = 0; i < steps; i++)
				game.Do(Steps[i]);
			return game;
		}

		[Fact]
		public void AllTenStepsUnlockLevel4TickTheListAndGiveThreeStars()
		{
			using Game game = Play(10);
			// Level 4's unlock is checked through the logged prefs line rather than by reading
			// PlayerPrefs.
			Assert.True(game.Saw("prefs: level4=4"));
			Assert.True(game.Object("stick[5]").activeSelf);
			// All three stars must have reached a full x scale of exactly 1.
			Assert.All(new[] { "star[0]", "star[1]", "star[2]" }, star => Assert.Equal(1, game.Object(star).transform.localScale.x));
			Assert.True(game.CanTouch("button[0]") && game.CanTouch("button[1]") && game.CanTouch("button[2]"));
			// An alpha of zero or below on vetban shows the dryer row has faded the stain out.
			Assert.True(game.Object("vetban").GetComponent<SpriteRenderer>().color.a <= 0);
		}

		[Fact]
		public void ToolReleasedOffTargetGoesHomeAndWorksAgain()
		{
			using Game game = new Game("Level3");
			// thaygiao serves only as a spot off the target, so this drop misses.
			game.Do("wait 6.1", "drag tovit[0] thaygiao", "wait 0.4");
			// A missed drop puts tovit[0] back at exactly tovit[1]'s position.
			Assert.Equal(game.Object("tovit[1]").transform.position, game.Object("tovit[0]").transform.position);
			Assert.True(game.CanTouch("tovit[0]"));
			// The next tool stays untouchable until a drop on the target succeeds.
			Assert.False(game.CanTouch("taycam[0]"));
			game.Do("drag tovit[0] popupNhayNgua[1]", "wait 8.1");
			Assert.True(game.Object("popupNhayNgua[5]").activeSelf);
			Assert.True(game.CanTouch("taycam[0]"));
		}

		[Fact]
		public void FittedHandleTakesTheSlotScale()
		{
			using Game game = Play(1);
			// This waits 1.1 s instead of the row's 2.1 s, so the scale is checked before the
			// step's finishing time.
			game.Do("drag taycam[0] popupNhayNgua[1]", "wait 1.1");
			Assert.Equal(game.Object("taycam[2]").transform.localScale, game.Object("taycam[0]").transform.localScale);
		}

		[Fact]
		public void ScissorsTurnBackHomeAfterCutting()
		{
			using Game game = Play(5);
			// The cut pose keoPos[0] keeps a z angle of 30, while the scissors themselves return
			// to keo[1]'s angles.
			Assert.Equal(30, game.Object("keoPos[0]").transform.eulerAngles.z);
			Assert.Equal(game.Object("keo[1]").transform.eulerAngles, game.Object("keo[0]").transform.eulerAngles);
			Assert.True(game.CanTouch("choi[0]"));
		}

		[Fact]
		public void BroomLiftedBeforeThreeSecondsGoesBackAndWorksAgain()
		{
			using Game game = Play(5);
			// The fourth drag field is the hold time. A 2 s hold is shorter than the 3.5 s used in
			// Steps, so the broom goes back and chuoiday[0] stays locked until the longer hold.
			game.Do("drag choi[0] popupBongTay[2] 2", "wait 0.4");
			Assert.Equal(game.Object("choi[1]").transform.position, game.Object("choi[0]").transform.position);
			Assert.False(game.CanTouch("chuoiday[0]"));
			game.Do("drag choi[0] popupBongTay[2] 3.5", "wait 2.6");
			Assert.True(game.CanTouch("chuoiday[0]"));
		}
	}
}
