// Level 2, the health check of a chosen patient, played through the host.
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// A patient is picked with choose[i], then five tools are dropped on box in turn.
	/// </summary>
	public class Level2Tests
	{
		[Theory]
		[InlineData(0, "boyKhenLamDung[0]", "luctay[3]")]
		[InlineData(2, "girlKhenLamDung[0]", "luctay[4]")]
		public void ChosenPatientGetsAllFiveChecksAndTheLevelEnds(int patient, string praise, string result)
		{
			using Game game = new Game("Level2");
			game.Do("wait 6", "tap choose[" + patient + "]", "wait 2");
			Assert.False(game.CanTouch("choose[" + patient + "]"));
			// Measuring plays action[8] three times within 14 s and then locks thuocdo[0].
			game.Do("drag thuocdo[0] box", "wait 14");
			Assert.Equal(3, game.Count("sound: action[8]"));
			Assert.False(game.CanTouch("thuocdo[0]"));
			game.Do("drag cando[0] box", "wait 6", "drag huyetap[0] box", "wait 8", "drag nhiptim[0] box", "wait 8");
			// By the fourth check, the data row's praise sound has played four times.
			Assert.Equal(4, game.Count("sound: " + praise));
			game.Do("drag luctay[0] box", "wait 8");
			Assert.True(game.Object(result).activeSelf);
			Assert.True(game.Saw("prefs: level3=3"));
			game.Do("wait 7");
			Assert.True(game.Object("stick[4]").activeSelf);
			Assert.False(game.Object("stick[5]").activeSelf);
			// The third star's x scale is compared to 1 to three decimal places.
			Assert.Equal(1, game.Object("star[2]").transform.localScale.x, 3);
			Assert.True(game.CanTouch("button[0]"));
			// After the end, the patients that were not chosen stay untouchable.
			Assert.False(game.CanTouch("choose[1]"));
		}

		[Fact]
		public void ToolDroppedOffTheBoxGoesBackAndCanBeUsedAgain()
		{
			using Game game = new Game("Level2");
			// Drops the tool on bacsy[1] instead of box; choose[0] stays locked until the tool has
			// gone back.
			game.Do("wait 6", "tap choose[1]", "wait 2", "drag thuocdo[0] bacsy[1]");
			Assert.False(game.CanTouch("choose[0]"));
			game.Do("wait 0.4");
			// After 0.4 s the tool is back at thuocdo[1]'s x position, to three decimal places.
			Assert.Equal(game.Object("thuocdo[1]").transform.position.x, game.Object("thuocdo[0]").transform.position.x, 3);
			Assert.True(game.CanTouch("thuocdo[0]"));
			Assert.True(game.CanTouch("choose[0]"));
			Assert.False(game.Saw("sound: action[8]"));
			game.Do("drag thuocdo[0] box", "wait 14");
			Assert.Equal(3, game.Count("sound: action[8]"));
			Assert.True(game.CanTouch("cando[0]"));
			Assert.False(game.CanTouch("thuocdo[0]"));
		}
	}
}
