// Level 4, the stage show: drag the decoration (buc) and the flag (co) onto their outlines, pick a
// symbol, a flag colour and a tool from the three tabs, OK, lights, fireworks, camera; the photo
// can be saved, and the judge's reaction ends the level by itself.
using Spine.Unity;
using StandIn;
using UnityEngine;

namespace Host
{
	public static class Level4Scene
	{
		public static void Build()
		{
			SceneBuilder scene = new SceneBuilder();
			scene.LevelShared();
			Level4Manager manager = scene.Add<Level4Manager>("Level4Manager",
				"den:4 phaohoa:2 uiRight:6 uiRightPos:3 uiLeft:3 uiLeftPos:6 buc:5 co:3 bieutuong:8 mauco:8 dungcu:6"
				+ " iconDen:4 iconPhaoHoa:3 iconMayAnh:2 giamkhaoPos:2 evanPos:2 changeBody:2");
			manager.brightColor = new Color(1, 1, 1, 1);
			AudioSource cheer = manager.gameObject.AddComponent<AudioSource>();
			cheer.clip = new AudioClip("judgeCheer");
			cheer.enabled = false;
			foreach (GameObject prefab in new[] { manager.effect, manager.effect1, manager.effectDone, manager.clickEffect, manager.effectPhao })
				Player.MakeAsset(prefab);

			// The two items drag onto their outlines (tagged "box"), shown only while dragging.
			foreach (GameObject[] item in new[] { manager.buc, manager.co })
			{
				item[0].AddComponent<MouseDrag>();
				scene.Touchable(item[2], "box").GetComponent<SpriteRenderer>().enabled = false;
			}
			manager.buc[0].AddComponent<BucLv4>();
			manager.co[0].AddComponent<CoLv4>();
			manager.buc[3].SetActive(false);
			manager.buc[4].SetActive(false);

			// Tabs 0 to 2 open panels uiLeft 0 to 2; the choice buttons are 0 to 3 (tools 0 to 2),
			// what they show on stage 4 to 7 (tools 3 to 5).
			for (int i = 0; i < 3; i++)
				manager.uiRight[i].AddComponent<ChangeUiLv4>().countChange = i;
			for (int i = 0; i < 4; i++)
			{
				scene.Touchable(manager.bieutuong[i]).AddComponent<ChangeBieuTuongLv4>().countBieuTuong = i;
				scene.Touchable(manager.mauco[i]).AddComponent<ChangeMauCoLv4>().countMauCo = i;
				manager.bieutuong[i + 4].SetActive(false);
				manager.mauco[i + 4].SetActive(false);
			}
			for (int i = 0; i < 3; i++)
			{
				scene.Touchable(manager.dungcu[i]).AddComponent<ChangeDungCuLv4>().countDungCu = i;
				manager.dungcu[i + 3].SetActive(false);
			}
			scene.Touchable(manager.exit[0]).AddComponent<OkLv4>();
			manager.exit[0].SetActive(false);

			manager.iconDen[0].AddComponent<BatDenLv4>();
			manager.iconDen[3].SetActive(false);
			manager.iconPhaoHoa[0].AddComponent<PhaoHoaLv4>();
			scene.Add<ChupAnhlv4>(manager.iconMayAnh[0].name).effect.SetActive(false);

			// The two skeletons, Evan's shown only while he poses.
			GameObject evanBody = scene.Make("EvanLv4");
			evanBody.AddComponent<MeshRenderer>().enabled = false;
			EvanLv4 evan = evanBody.AddComponent<EvanLv4>();
			evan.skeleton = evanBody.AddComponent<SkeletonAnimation>();
			evan.dung = "dung";
			evan.dung2 = "dung2";
			evan.dung3 = "dung3";
			scene.Judge(scene.Make("GiamKhaoLv4"));

			scene.Touchable(scene.Make("SavePicLv4")).AddComponent<SavePicLv4>();
			scene.Touchable(scene.Make("ExitPicLv4")).AddComponent<ExitPicLv4>();
			scene.Add<TakePicture>("TakePicture");
			scene.Link();
		}
	}
}
