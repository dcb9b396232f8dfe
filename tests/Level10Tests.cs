// Level 10, the party, played through the host to its end with two random mixes. Its finish panel
// has replay and home only.
using System.Collections.Generic;
using System.Linq;
using StandIn;
using Xunit;

namespace Tests
{
	public class Level10Tests
	{
		/// <summary>Plays the level to its end; returns the fruits the mix showed.</summary>
		static List<int> PlayToTheEnd(int seed)
		{
			using Game game = new Game("Level10", seed);
			game.Do("wait 6.6", "drag khan[0] mohoi[0] 2.2", "wait 0.4", "drag khan[0] mohoi[1] 2.2", "wait 0.4", "drag khan[0] mohoi[2] 2.2",
				"wait 2.1", "tap pizza[0]", "wait 1.1", "tap iconNguyenLieu[1]", "wait 0.5", "tap iconThit[0]", "tap iconNguyenLieu[2]", "wait 0.5",
				"tap iconRau[1]");
			Assert.False(game.Object("mohoi[2]").activeSelf);
			Assert.True(game.Object("thit[0]").activeSelf && game.Object("rau[1]").activeSelf);
			game.Do("tap popupPizza[1]", "wait 1.6", "tap popupPhaChe[0]", "wait 0.7");

			// The mix shows the three fruits asked for; one not asked for goes back and can be used again.
			List<int> asked = Enumerable.Range(0, 6).Where(i => game.Object("hoaquaMix[" + i + "]").activeSelf).ToList();
			Assert.Equal(3, asked.Count);
			int wrong = Enumerable.Range(0, 6).First(i => !asked.Contains(i));
			game.Do("drag hoaqua[" + wrong + "] cocxay[0]", "wait 0.4");
			Assert.Equal(game.Object("hoaquaPos[" + wrong + "]").transform.position.y, game.Object("hoaqua[" + wrong + "]").transform.position.y);
			Assert.True(game.CanTouch("hoaqua[" + wrong + "]"));
			foreach (int fruit in asked)
				game.Do("drag hoaqua[" + fruit + "] cocxay[0]", "wait 1.1");
			Assert.False(game.CanTouch("hoaqua[" + wrong + "]"));
			game.Do("drag nap[0] cocxay[0]", "wait 1.1", "tap popupPhaChe[2]", "wait 6.9", "drag cocxay[0] cocxay[4]", "wait 9.6");

			// Slices and cups go to the one mouth the code has opened: a cup when one can be touched.
			List<string> mouths = new List<string>();
			for (int step = 0; step < 8; step++)
			{
				string mouth = Assert.Single(Enumerable.Range(0, 4).Select(i => "mieng[" + i + "]"), game.CanTouch);
				string cup = Enumerable.Range(0, 3).Select(i => "cocnuoc[" + i + "]").FirstOrDefault(game.CanTouch);
				string item = cup ?? Enumerable.Range(0, 5).Select(i => "miengPizza[" + i + "]").First(game.CanTouch);
				mouths.Add(mouth);
				game.Do("drag " + item + " " + mouth, cup != null ? "wait 3.6" : "wait 1.6");
			}
			// Evan, Lucy, Sophie, Lucy's drink, Jonas, Sophie's drink, Evan, Evan's drink.
			Assert.Equal(new[] { 2, 1, 0, 1, 3, 0, 2, 2 }.Select(i => "mieng[" + i + "]"), mouths);
			game.Do("wait 14");
			Assert.True(game.Object("stick[2]").activeSelf);
			Assert.False(game.Object("stick[3]").activeSelf);
			Assert.Equal(1, game.Object("star[2]").transform.localScale.x, 2);
			// The last level's panel: replay and home, no next level.
			Assert.NotNull(game.Object("button[0]").GetComponent<Replay>());
			Assert.NotNull(game.Object("button[1]").GetComponent<BackHome>());
			Assert.True(game.CanTouch("button[0]") && game.CanTouch("button[1]"));
			Assert.DoesNotContain(Player.Objects, go => go.GetComponent<NextLevel>() != null);
			Assert.DoesNotContain(Player.Log, line => line.StartsWith("prefs: level"));
			return asked;
		}

		[Fact]
		public void PartyPlayedTwiceWithDifferentMixes()
		{
			Assert.NotEqual(PlayToTheEnd(1), PlayToTheEnd(2));
		}
	}
}
