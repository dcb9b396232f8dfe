// Level 5, first aid and a drink, played through the host. The towel icon hands the drag to its
// copy for good.
using UnityEngine;
using Xunit;

namespace Tests
{
	public class Level5Tests
	{
		// Intro, then bandage, blood pressure, heart and thermometer, each dropped on Evan as soon
		// as its tool opens; ends as the towel opens.
		static readonly string[] ToTowel = { "wait 10.6", "drag banggac[0] box", "wait 4", "drag huyetap[0] box", "wait 9.5",
			"drag nhiptim[0] box", "wait 8.5", "drag nhietke[0] box", "wait 5.7" };

		[Fact]
		public void FirstAidThenTheDrinkFinishesTheLevel()
		{
			using Game game = new Game("Level5");
			game.Do(ToTowel);
			game.Do("drag khanmat[0] face 3.5", "wait 2.5", "drag chuomda[0] box", "wait 5", "tap iconRight[6]", "wait 1.1");
			game.Do("drag popupPhache[4] binhnuoc[0]", "wait 0.4");
			Assert.Equal(game.Object("popupPhache[4].posBack").transform.position.x, game.Object("popupPhache[4]").transform.position.x);
			Assert.True(game.CanTouch("popupPhache[4]"));
			game.Do("drag popupPhache[1] binhnuoc[0]", "wait 3.6", "drag popupPhache[2] binhnuoc[0]", "wait 3.6",
				"drag popupPhache[3] binhnuoc[0]", "wait 3.6");
			Assert.False(game.CanTouch("popupPhache[4]"));
			game.Do("wait 6.5", "drag binhnuoc[0] lynuoc[0]", "wait 20");
			Assert.Equal(2, game.Count("prefs: level6=6"));
			Assert.True(game.Object("stick[5]").activeSelf);
			Assert.Equal(1, game.Object("star[0]").transform.localScale.x);
			Assert.True(game.CanTouch("button[0]"));
		}

		[Fact]
		public void TowelLetGoEarlyGoesBackAndIsGrabbedAgain()
		{
			using Game game = new Game("Level5");
			game.Do(ToTowel);
			// Only the drag copy takes the towel: the icon's collider stays off once the hint is up.
			Assert.False(game.CanTouch("khanmat[0]"));
			game.Do("drag khanmat[0] face 1", "wait 0.4");
			Assert.Equal(game.Object("khanmat[1]").transform.position.x, game.Object("khanmat[2]").transform.position.x);
			Assert.True(game.Object("nhietke[3]").activeSelf);
			game.Do("drag khanmat[0] face 2.5", "wait 2.5");
			Assert.Equal(2, game.Count("touch at khanmat[0] reaches khanmat[2]"));
			Assert.False(game.Object("nhietke[3]").activeSelf);
			Assert.True(game.CanTouch("chuomda[0]"));
		}
	}
}
