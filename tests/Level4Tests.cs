// Level 4, the stage show with a photo, played through the host. The picks only choose which
// prepared object is shown (same code for every index), so one full play suffices; it changes the
// symbol once to see a later pick replace an earlier one. Save works before the level grabs the
// picture. After Save, the ending runs once.
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class Level4Tests
	{
		static void PlaceItems(Game game)
		{
			game.Do("wait 6.1", "drag buc[0] buc[2]", "wait 2.1", "drag co[0] co[2]", "wait 3");
		}

		static void PickAndShow(Game game)
		{
			game.Do("tap uiRight[0]", "wait 0.4", "tap bieutuong[0]", "tap bieutuong[3]",
				"tap uiRight[1]", "wait 0.7", "tap mauco[2]");
			Assert.False(game.CanTouch("exit[0]"));
			game.Do("tap uiRight[2]", "wait 0.7", "tap dungcu[0]", "tap exit[0]", "wait 2",
				"tap iconDen[0]", "wait 5.2", "tap iconPhaoHoa[0]", "wait 4.7");
		}

		[Fact]
		public void ShowEndsByItselfAfterThePhoto()
		{
			using Game game = new Game("Level4");
			PlaceItems(game);
			PickAndShow(game);
			Assert.True(game.Object("bieutuong[7]").activeSelf);
			Assert.False(game.Object("bieutuong[4]").activeSelf);
			Assert.True(game.Object("mauco[6]").activeSelf);
			Assert.True(game.Object("dungcu[3]").activeSelf);
			game.Do("tap iconMayAnh[0]", "wait 1");
			Assert.True(game.Object("iconMayAnh[0].effect").activeSelf);
			Assert.False(game.Object("setting").activeSelf);
			game.Do("wait 8");
			Assert.True(game.Saw("sound: judgeCheer"));
			Assert.False(game.Saw("prefs: level5=5"));
			game.Do("wait 10");
			Assert.Equal(5, PlayerPrefs.GetInt("level5"));
			Assert.All(game.Object("CheckList").GetComponent<CheckList>().stick, stick => Assert.True(stick.activeSelf));
			Assert.Equal(1, game.Object("star[2]").transform.localScale.x, 2);
			Assert.True(game.CanTouch("button[0]"));
			Assert.True(game.Object("setting").activeSelf);
		}

		[Fact]
		public void SaveWritesThePhotoAsAPng()
		{
			using Game game = new Game("Level4");
			PlaceItems(game);
			PickAndShow(game);
			// Saved right after the camera, before the level's own grab, the photo is still written.
			game.Do("tap iconMayAnh[0]", "wait 0.1", "tap SavePicLv4");
			string line = Player.Log.Find(l => l.StartsWith("log: picture saved: "));
			Assert.NotNull(line);
			string path = line.Substring("log: picture saved: ".Length);
			Assert.Equal(path, Assert.Single(Directory.GetFiles(game.DataPath, "*.png")));
			byte[] png = File.ReadAllBytes(path);
			Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, png[..8]);
			// The level's own exit 3 s after the camera does not run the ending a second time.
			game.Do("wait 25");
			Assert.Equal(1, game.Count("prefs: level5=5"));
		}

		[Fact]
		public void ItemDroppedOffItsOutlineGoesBackAndCanBePlacedAgain()
		{
			using Game game = new Game("Level4");
			game.Do("wait 6.1", "drag buc[0] co[1]", "wait 0.4");
			Assert.Equal(game.Object("buc[1]").transform.position.x, game.Object("buc[0]").transform.position.x, 2);
			Assert.True(game.CanTouch("buc[0]"));
			Assert.False(game.Object("buc[3]").activeSelf);
			game.Do("drag buc[0] buc[2]", "wait 0.6");
			Assert.True(game.Object("buc[3]").activeSelf);
		}
	}
}
