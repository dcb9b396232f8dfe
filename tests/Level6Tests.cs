// Level 6, dressing three characters from scrolling lists, then the photo, played through the host.
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Both tests wait 9.5 s before the first tap. The first test dresses two characters from their
	/// tabs. The second scrolls a list.
	/// </summary>
	public class Level6Tests
	{
		[Fact]
		public void DressingOnTabsOfTwoCharactersThenSavingThePhotoEndsTheLevel()
		{
			using Game game = new Game("Level6");
			// Tapping a tab and then item 0 shows the matching outfit object, and takePicture
			// becomes touchable after that first change.
			game.Do("wait 9.5", "tap ThayQuanAoLucyLv6", "wait 1", "tap QuanAoLucyLv6[0]");
			Assert.True(game.Object("LucyLv6.quanaoThay[0]").activeSelf);
			Assert.True(game.CanTouch("takePicture"));
			game.Do("tap ThayGiayLucyLv6", "wait 1", "tap GiayLucyLv6[0]");
			Assert.True(game.Object("LucyLv6.tatThay[5]").activeSelf);
			game.Do("tap EvanLv6", "wait 1.5", "tap ThayTatEvanLv6", "wait 1", "tap TatEvanLv6[0]");
			Assert.True(game.Object("EvanLv6.tatThay[4]").activeSelf);
			Assert.True(game.Saw("sound: boyKhenDep[0]"));
			// Leaving the preview with exitPic gives takePicture back and hides savePic, so a new
			// picture can be taken.
			game.Do("tap takePicture", "wait 1.5", "tap exitPic");
			Assert.True(game.CanTouch("takePicture"));
			Assert.False(game.CanTouch("savePic"));
			game.Do("tap takePicture", "wait 1.5", "tap savePic", "wait 5");
			Assert.True(game.Saw("prefs: level7=7"));
			// Only files named Picture*.png under the game's data path count, and exactly one must
			// exist after a single save.
			string[] pictures = Directory.GetFiles(game.DataPath, "Picture*.png");
			Assert.Single(pictures);
			// Only the first PNG signature byte, 137, is checked here.
			Assert.Equal(137, File.ReadAllBytes(pictures[0])[0]);
			Assert.Equal(1, game.Object("star[2]").transform.localScale.x, 3);
			Assert.True(game.CanTouch("button[0]"));
		}

		[Fact]
		public void DraggingAListBringsTheNextItemToTheCentre()
		{
			using Game game = new Game("Level6");
			game.Do("wait 9.5", "tap SophieLv6", "wait 1.5", "tap ThayQuanAoSophieLv6", "wait 1");
			Assert.True(game.CanTouch("QuanAoSophieLv6[0]"));
			Assert.False(game.CanTouch("QuanAoSophieLv6[1]"));
			// Dragging the list onto its own centre for 0.5 s moves it by one item. After that,
			// only item 1 is touchable.
			game.Do("drag ScrollSophieLv6 ScrollSophieLv6.center 0.5", "wait 1");
			Assert.False(game.CanTouch("QuanAoSophieLv6[0]"));
			Assert.True(game.CanTouch("QuanAoSophieLv6[1]"));
			game.Do("tap QuanAoSophieLv6[1]");
			Assert.True(game.Object("SophieLv6.quanaoThay[6]").activeSelf);
			Assert.False(game.Object("SophieLv6.quanaoThay[5]").activeSelf);
		}
	}
}
