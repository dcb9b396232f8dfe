// Level 7, the cheer dance: pick pompoms from the ScrollSophieLv7 list, ok, lights, then four taps
// each while a falling icon is in its ring (the wall `tuong` lies over the icons during a dance),
// fireworks, the judge, check list and stars.
using Spine.Unity;
using UnityEngine;

namespace Host
{
	public static class Level7Scene
	{
		public static void Build()
		{
			SceneBuilder scene = new SceneBuilder();
			scene.LevelShared();
			Setting setting = scene.Get("Setting").GetComponent<Setting>();
			Level7Manager manager = scene.Make("Level7Manager").AddComponent<Level7Manager>();
			manager.soundOff = setting.musicOff;
			manager.soundOn = setting.musicOn;
			scene.Fill(manager, "den:3 bongden:3 phaohoa:3 popupNoi:0 uiRight:3 bongtay1:10 bongtay2:10 people:5 iconClick:5 "
				+ "iconClickPos:10 iconTroi:4 iconTroiPos:4 vong:4 iconDen:3 dongdoiPos:2 healthBar:2 giamkhaoPos:2");
			foreach (GameObject prefab in new[] { manager.effect, manager.clickEffect, manager.effectPhao })
				StandIn.Player.MakeAsset(prefab);
			foreach (GameObject hidden in new[] { manager.ok, manager.people[1], manager.healthBar[0], manager.giamkhaoPos[1], manager.effectDone, manager.background })
				hidden.SetActive(false);
			manager.healthBar[1].transform.localScale = new Vector3(1, 0, 1);
			manager.loa.GetComponent<Animator>().enabled = false;

			// The pompom list: hop[0] sits on the centre mark, its neighbours 1 apart above and below.
			ScrollSophieLv7 scroll = scene.Add<ScrollSophieLv7>("ScrollSophieLv7", "hop:5 hopPos:0");
			scroll.center.position = new Vector3(15, 20, 0);
			int[] rows = { 0, 1, 2, -2, -1 };
			GameObject[] bong = new GameObject[scroll.hop.Length];
			for (int i = 0; i < bong.Length; i++)
			{
				bong[i] = scroll.hop[i].gameObject;
				bong[i].transform.position = new Vector3(15, 20 + rows[i], 0);
				scene.Add<ThayBongLv7>(bong[i].name).count = i;
			}
			ExitChangeBongLv7 exit = manager.ok.AddComponent<ExitChangeBongLv7>();
			exit.scroll = scroll.gameObject;
			exit.bong = bong;
			manager.ok.GetComponent<CircleCollider2D>().enabled = true;

			manager.iconDen[0].AddComponent<BatDenLv7>();
			manager.iconDen[0].GetComponent<Animator>().enabled = false;
			manager.phaohoa[0].AddComponent<BanPhaoLv7>();
			manager.phaohoa[0].GetComponent<Animator>().enabled = false;

			// The dance stage: five icon slots in a row, a ring on each of the four lanes, the falling
			// icons 6 above, and the wall over them all, nearest the camera.
			for (int i = 0; i < 5; i++)
			{
				Vector3 slot = new Vector3(i * 3 - 6, 10, 0);
				manager.iconClickPos[i].transform.position = slot;
				if (i == 4)
					break;
				manager.iconClick[i].AddComponent<DanceStepLv7>();
				manager.vong[i].transform.position = slot;
				manager.vong[i].SetActive(false);
				manager.iconTroi[i].transform.position = manager.iconTroiPos[i].transform.position = new Vector3(slot.x, 16, 0);
			}
			manager.tuong.transform.position = new Vector3(0, 10, -1);
			manager.tuong.GetComponent<BoxCollider2D>().size = new Vector2(15, 2);

			SophieLv7 sophie = Skeleton(scene, "SophieLv7").AddComponent<SophieLv7>();
			sophie.skeleton = sophie.GetComponent<SkeletonAnimation>();
			sophie.dung = "dung";
			sophie.nhay = "nhay";
			sophie.vaytay = "vaytay";
			sophie.dachan = "dachan";
			sophie.lactay = "lactay";
			sophie.GetComponent<MeshRenderer>().enabled = false;
			Skeleton(scene, "DongDoiPhaiLv7").AddComponent<DongDoiPhaiLv7>().skeleton = scene.Get("DongDoiPhaiLv7").GetComponent<SkeletonAnimation>();
			Skeleton(scene, "DongDoiTraiLv7").AddComponent<DongDoiTraiLv7>().skeleton = scene.Get("DongDoiTraiLv7").GetComponent<SkeletonAnimation>();
			scene.Judge(scene.Make("GiamKhaoLv4"));
			scene.Link();
		}

		/// <summary>A Spine character: its skeleton and the mesh it draws with.</summary>
		static GameObject Skeleton(SceneBuilder scene, string name)
		{
			GameObject go = scene.Make(name);
			go.AddComponent<SkeletonAnimation>();
			go.AddComponent<MeshRenderer>();
			return go;
		}
	}
}
