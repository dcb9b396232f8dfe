// The level select: ten level buttons (dark until unlocked), their numbers, clouds, the boat, the
// intro with its skip button, the guide hand, the settings menu and the way back to "Start".
using StandIn;
using UnityEngine;

namespace Host
{
	public static class SelectLevelScene
	{
		public static void Build()
		{
			SceneBuilder scene = new SceneBuilder();
			scene.Basics();
			Setting setting = scene.Settings();
			SelectManager manager = scene.Make("SelectManager").AddComponent<SelectManager>();
			manager.setting = setting.gameObject;
			manager.soundOn = setting.musicOn;
			manager.soundOff = setting.musicOff;
			manager.colorBright = new Color(1, 1, 1, 1);
			manager.colorBlack = new Color(0.3f, 0.3f, 0.3f, 1);
			scene.Fill(manager, "level:10 numberLevel:10 numberlv2:0 numberlv3:0 numberlv4:0 numberlv5:0 numberlv6:0"
				+ " numberlv7:0 numberlv8:0 numberlv9:0 numberlv10:0 thuyenPos:3 cloud:5 cloudPos:4 introSound:2 intro:3 skip:3");
			for (int i = 0; i < manager.level.Length; i++)
			{
				manager.level[i].AddComponent<SelectLevel>().countLevel = i;
				manager.level[i].GetComponent<Animator>().enabled = false;
				manager.level[i].GetComponent<SpriteRenderer>().color = manager.colorBlack;
				manager.numberLevel[i].GetComponent<SpriteRenderer>().color = manager.colorBlack;
			}
			foreach (GameObject narration in manager.introSound)
			{
				narration.AddComponent<AudioSource>().clip = new AudioClip(narration.name);
				narration.SetActive(false);
			}
			OnClickWiring.Wire(scene, manager.skip[0], manager.Skip);
			Player.MakeAsset(manager.clickEffect);
			scene.Touchable(scene.Make("HomeSelect")).AddComponent<HomeSelect>();
			scene.Link();
		}
	}
}
