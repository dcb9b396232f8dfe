// Level 3: ten repair and clean-up tools used in order (screwdriver, handle, hammer, two patches,
// scissors, broom, string, spray, dryer, three tidy-up items). Each tool starts on its home slot;
// the drops land on "box" targets where the guide arrow points.
using StandIn;
using UnityEngine;

namespace Host
{
	public static class Level3Scene
	{
		public static void Build()
		{
			SceneBuilder scene = new SceneBuilder();
			scene.LevelShared();
			Level3Manager manager = scene.Add<Level3Manager>("Level3Manager",
				"popupNoi:0 uinhayngua:3 popupNhayNgua:10 tovit:6 taycam:3 bua:5 uibongtay:3 popupBongTay:4 iconBongTay:8 " +
				"keo:3 keoPos:1 choi:2 bongtay:0 uiday:3 popupDay:1 chuoiday:4 binhxit:2 maysay:2 uixepdo:1 iconxepdo:3 iconxepdoPos:6");
			manager.brightColor = new Color(1, 1, 1, 1);
			manager.darkColor = new Color(0.5f, 0.5f, 0.5f, 1);
			foreach (GameObject prefab in new[] { manager.effect, manager.clickEffect, manager.effectBua })
				Player.MakeAsset(prefab);
			foreach (GameObject hidden in new[] { manager.background, manager.tayhuongdan, manager.muitenhuongdan, manager.dungcu,
				manager.effectDone, manager.popupNhayNgua[3], manager.popupNhayNgua[5], manager.popupNhayNgua[8], manager.popupBongTay[1],
				manager.popupBongTay[3], manager.iconBongTay[6], manager.iconBongTay[7], manager.keo[2], manager.chuoiday[3] })
				hidden.SetActive(false);
			foreach (GameObject popup in new[] { manager.popupNhayNgua[0], manager.popupBongTay[0], manager.popupDay[0], manager.uixepdo[0] })
				popup.transform.localScale = Vector3.zero;

			// Tools, each on its home slot.
			Tool(manager.tovit).AddComponent<ToVitLv3>();
			Tool(manager.taycam).AddComponent<TayCamLv3>();
			Tool(manager.bua).AddComponent<BuaLv3>();
			for (int i = 0; i < 2; i++)
			{
				manager.iconBongTay[i].transform.position = manager.iconBongTay[i + 4].transform.position;
				manager.iconBongTay[i].AddComponent<MouseDrag>();
				manager.iconBongTay[i].AddComponent<BongTayLv3>().countBong = i;
			}
			Tool(manager.keo).AddComponent<KeoLv3>();
			Tool(manager.chuoiday).AddComponent<ChuoiDayLv3>();
			for (int i = 0; i < 3; i++)
			{
				manager.iconxepdo[i].transform.position = manager.iconxepdoPos[i + 3].transform.position;
				manager.iconxepdo[i].AddComponent<MouseDrag>();
				manager.iconxepdo[i].AddComponent<XepDoLv3>().countXep = i;
			}
			// The broom, spray and dryer move themselves and play a sound while they work.
			manager.choi[0].transform.position = manager.choi[1].transform.position;
			ChoiLv3 choi = scene.Add<ChoiLv3>(manager.choi[0].name);
			Working(choi.gameObject, "scrub", choi.effect, choi.effectdone);
			manager.binhxit[0].transform.position = manager.binhxit[1].transform.position;
			BinhXitLv3 spray = scene.Add<BinhXitLv3>(manager.binhxit[0].name);
			Working(spray.gameObject, "spray", spray.effect);
			manager.maysay[0].transform.position = manager.maysay[1].transform.position;
			MaySayLv3 dryer = manager.maysay[0].AddComponent<MaySayLv3>();
			dryer.vetban = spray.vetban;
			scene.Fill(dryer);
			Working(dryer.gameObject, "dryer", dryer.effect);

			// Drop targets: the panel spots the arrow points at, the stain, and the tidy-up slots
			// (their colliders and sprites come on while their item is held).
			foreach (GameObject target in new[] { manager.popupNhayNgua[1], manager.popupBongTay[2], manager.chuoiday[2], spray.vetban })
				scene.Touchable(target, "box");
			for (int i = 0; i < 3; i++)
			{
				manager.iconxepdoPos[i].tag = "box";
				manager.iconxepdoPos[i].GetComponent<SpriteRenderer>().enabled = false;
			}
			// The fitted handle takes the slot's size; the scissors cut at an angle and turn back home.
			manager.taycam[2].transform.localScale = new Vector3(0.6f, 0.6f, 1);
			manager.keoPos[0].transform.eulerAngles = new Vector3(0, 0, 30);
			scene.Link();
		}

		/// <summary>A tool moved by the generic MouseDrag, placed on its home slot [1].</summary>
		static GameObject Tool(GameObject[] tool)
		{
			tool[0].transform.position = tool[1].transform.position;
			tool[0].AddComponent<MouseDrag>();
			return tool[0];
		}

		/// <summary>A timed tool: its sound source comes on while it works; its effects start hidden.</summary>
		static void Working(GameObject tool, string clip, params GameObject[] effects)
		{
			AudioSource source = tool.AddComponent<AudioSource>();
			source.clip = new AudioClip(clip);
			source.enabled = false;
			foreach (GameObject effect in effects)
				effect.SetActive(false);
		}
	}
}
