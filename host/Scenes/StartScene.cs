// The start screen: swaying lamps, Play, music on/off, privacy page and link, more games, the
// quit dialog and the promo icon.
using UnityEngine;

namespace Host
{
	public static class StartScene
	{
		public static void Build()
		{
			SceneBuilder scene = new SceneBuilder();
			scene.Basics();
			scene.FullScreen(false);
			scene.Add<QuitHome>("quitHome");
			scene.Touchable("quitHome");
			StartManager manager = scene.Add<StartManager>("StartManager",
				"den1Pos:3 bongden1Pos:3 den2Pos:3 bongden2Pos:3 den3Pos:3 bongden3Pos:3");
			foreach (GameObject[] poses in new[] { manager.den1Pos, manager.den2Pos, manager.den3Pos })
			{
				for (int i = 0; i < poses.Length; i++)
				{
					// Each lamp swings over three poses: i = 0 gives -15 degrees at scale 1, i = 1
					// gives 0 degrees at 1.1, and i = 2 gives 15 degrees at 1.2.
					poses[i].transform.eulerAngles = new Vector3(0, 0, i * 15 - 15);
					poses[i].transform.localScale = new Vector3(1 + i * 0.1f, 1 + i * 0.1f, 1);
				}
			}
			Play play = scene.Add<Play>("Play");
			scene.Touchable(play.gameObject);
			// Play's effects stay off until it is tapped.
			play.effect.SetActive(false);
			play.clickEffect.SetActive(false);
			scene.Touchable(manager.MusicOn).AddComponent<OnStart>();
			scene.Touchable(manager.MusicOff).AddComponent<OffStart>();
			scene.Touchable(manager.openPrivacy).AddComponent<OpenPrivacy>();
			// A tap on the policy page itself runs ExitPolocy.
			scene.Touchable(manager.policy).AddComponent<ExitPolocy>();
			// The policy page starts hidden and only opens through openPrivacy.
			manager.policy.SetActive(false);
			scene.Touchable(scene.Make("privacyLink")).AddComponent<OpenPolicy>();
			scene.Touchable(scene.Make("moreGame")).AddComponent<MoreGame>();
			scene.PromoIcon(true);
			scene.Link();
		}
	}
}
