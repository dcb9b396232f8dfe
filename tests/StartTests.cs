// Boot scene, start screen, quit dialog and promo icon, played through the host.
using StandIn;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Each test builds its own Game on the named scene. The extra callback sets state after the
	/// scene exists and before its first assert.
	/// </summary>
	public class StartTests
	{
		[Fact]
		public void BootTurnsSoundOnAndOpensStartAfterTwoSeconds()
		{
			using Game game = new Game("Boot", extra: () => SoundManager.checkSoundOff = false);
			// extra first sets checkSoundOff to false, so seeing true afterwards shows that Boot
			// turned it on.
			Assert.True(SoundManager.checkSoundOff);
			// Boot leaves at about 2 s: the scene is still Boot at 1.9 s and is Start by 2.1 s.
			game.Do("wait 1.9");
			Assert.Equal("Boot", Player.SceneName);
			game.Do("wait 0.2");
			Assert.Equal("Start", Player.SceneName);
			game.Do("wait 0.1");
			// 0.1 s after Start opens, MusicOff is touchable, which shows sound is on.
			Assert.True(game.CanTouch("MusicOff"));
		}

		[Fact]
		public void PlayPulsesThenOpensTheLoadingScreenOnce()
		{
			using Game game = new Game("Start");
			game.Do("tap Play", "wait 0.5");
			// During the 0.5 s pulse Play cannot be tapped again, so only one load starts.
			Assert.False(game.CanTouch("Play"));
			Assert.Equal("Start", Player.SceneName);
			game.Do("wait 0.6");
			Assert.Equal("LoadLevel", Player.SceneName);
			// Play writes startlevel 20, which LoadLevel treats as the route to SelectLevel.
			Assert.Equal(20, PlayerPrefs.GetInt("startlevel"));
		}

		[Fact]
		public void LampsSwayBetweenTheirPoses()
		{
			using Game game = new Game("Start");
			Vector3 before = game.Object("den1").transform.eulerAngles;
			bool moved = false;
			// This polls up to 20 half-second steps (10 s) and stops at the first change of z, so
			// the test does not depend on when a sway starts.
			for (int i = 0; i < 20 && !moved; i++)
			{
				game.Do("wait 0.5");
				moved = game.Object("den1").transform.eulerAngles.z != before.z;
			}
			Assert.True(moved);
		}

		[Fact]
		public void MusicButtonsSwapAndMuteTheClips()
		{
			using Game game = new Game("Start");
			game.Do("tap MusicOff");
			Assert.Equal(0, AudioListener.volume);
			Assert.True(game.CanTouch("MusicOn"));
			Assert.False(game.CanTouch("MusicOff"));
			game.Do("tap Play", "wait 1.1");
			// With music muted, no "sound:" line is logged, even through the loading screen.
			Assert.DoesNotContain(Player.Log, line => line.StartsWith("sound:"));
			game.Do("wait 6");
			// Muting does not stop the flow: SelectLevel opens by 7.1 s.
			Assert.Equal("SelectLevel", Player.SceneName);
		}

		[Fact]
		public void PrivacyPageOpensClosesAndLinks()
		{
			using Game game = new Game("Start");
			game.Do("tap openPrivacy");
			// openPrivacy shows policy, and tapping policy itself hides it again.
			Assert.True(game.CanTouch("policy"));
			game.Do("tap policy");
			Assert.False(game.CanTouch("policy"));
			game.Do("tap privacyLink", "tap moreGame");
			// Only the URL prefixes are checked for the two links.
			Assert.Contains(Player.Log, line => line.StartsWith("open url: http"));
			Assert.Contains(Player.Log, line => line.StartsWith("open url: market://search"));
		}

		[Fact]
		public void EscapeTogglesTheQuitDialogAndYesQuits()
		{
			using Game game = new Game("Start");
			game.Do("key escape");
			Assert.True(game.CanTouch("DialogQuit"));
			// Opening the dialog sets Time.timeScale to 0 and pauses audio; a second escape
			// restores timeScale 1.
			Assert.Equal(0, Time.timeScale);
			Assert.True(AudioListener.pause);
			game.Do("key escape");
			Assert.False(game.CanTouch("DialogQuit"));
			Assert.Equal(1, Time.timeScale);
			// Escape opens the dialog again, and tapping DialogQuit quits within 1 s, setting
			// Player.Quit and logging "quit".
			game.Do("key escape", "tap DialogQuit", "wait 1");
			Assert.True(Player.Quit);
			Assert.True(game.Saw("quit"));
		}

		[Fact]
		public void EscapeClosesATermsPopupBeforeTheDialog()
		{
			using Game game = new Game("Start");
			// A TermOfUse object named TermOfUse1 is created at run time. Escape hides it instead
			// of opening the dialog, and time keeps running.
			GameObject terms = new GameObject("TermOfUse1");
			terms.AddComponent<TermOfUse>();
			game.Do("key escape");
			Assert.False(terms.activeSelf);
			Assert.Equal(1, Time.timeScale);
		}

		[Fact]
		public void PromoIconHidesOfflineAndOpensItsStorePageOnline()
		{
			// Before reachability is set, the promo icon is inactive.
			using (Game offline = new Game("Start"))
				Assert.False(offline.Object("xmlImage").activeSelf);
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			using Game online = new Game("Start", extra: () =>
			{
				// The sprite and store id are set in extra, before the screen shows the icon.
				LoadXmlImage promo = GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>();
				promo.mySprite = new Sprite();
				promo.GooglePlayId = "promo.app";
			});
			Assert.True(online.CanTouch("xmlImage"));
			online.Do("tap xmlImage");
			Assert.True(online.Saw("open url: market://details?id=promo.app"));
			online.Do("wait 0.1");
			// 0.1 s after the tap, Object returns null for xmlImage, so the icon is gone.
			Assert.Null(online.Object("xmlImage"));
		}
	}
}
