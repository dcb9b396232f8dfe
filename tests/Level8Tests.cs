// Level 8, tidy the room, played through the host's scene.
using StandIn;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The level is played as one timed sequence. Each wait gives the previous drop time to finish
	/// before the next tool is dragged.
	/// </summary>
	public class Level8Tests
	{
		[Fact]
		public void TidyingTheRoomUnlocksLevel9()
		{
			using Game game = new Game("Level8");
			// The 17 s wait covers the intro. Dropping rac[0] on rac[1] misses, and rac[0] stays
			// touchable.
			game.Do("wait 17", "drag rac[0] rac[1]", "wait 1");
			Assert.True(game.CanTouch("rac[0]"));
			game.Do("drag rac[0] thungrac[0]", "wait 1.2", "drag rac[1] thungrac[0]", "wait 1.2",
				"drag rac[2] thungrac[0]", "wait 1.2", "drag rac[3] thungrac[0]", "wait 6",
				"drag bong[0] hop[0]", "wait 5",
				"drag choi[0] vetban[0] 3.1", "wait 1");
			// After the 3.1 s sweep of vetban[0], the broom stays touchable for the second stain
			// and vetban[1] is hidden.
			Assert.True(game.CanTouch("choi[0]"));
			Assert.False(game.Object("vetban[1]").activeSelf);
			game.Do("drag choi[0] vetban[2] 3.1", "wait 3");
			Assert.False(game.Object("vetban[3]").activeSelf);
			game.Do("drag chaucay[1] chaucayPos[2]", "wait 1.5", "drag chaucay[0] chaucayPos[3]", "wait 5");
			Assert.True(game.Object("chaucayPos[4]").activeSelf && game.Object("chaucayPos[5]").activeSelf);
			game.Do("drag manhloa[0] miengghep[0]", "wait 1.5", "drag manhloa[1] miengghep[1]", "wait 1.5",
				"drag manhloa[2] miengghep[2]", "wait 1.5", "drag manhloa[3] miengghep[3]", "wait 3",
				"drag tovit[0] oc[0]", "wait 20");
			// The saved value is read straight from PlayerPrefs and equals the unlocked level
			// number, 9.
			Assert.Equal(9, PlayerPrefs.GetInt("level9"));
			Assert.True(game.Object("stick[4]").activeSelf);
			// After this level stick[4] is ticked but stick[5] is not.
			Assert.False(game.Object("stick[5]").activeSelf);
			Assert.True(game.CanTouch("button[0]"));
		}
	}
}
