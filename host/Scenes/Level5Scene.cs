// Level 5: bandage, blood pressure, heart, thermometer, towel and ice pack on Evan, then a drink
// mixed from three fruits (the decoys go back) and poured from the jug into his glass.
using StandIn;
using UnityEngine;

namespace Host
{
	public static class Level5Scene
	{
		public static void Build()
		{
			SceneBuilder scene = new SceneBuilder();
			scene.LevelShared();
			Level5Manager manager = scene.Add<Level5Manager>("Level5Manager", "popupNoi:0 ytuong:8 iconRight:0 iconRightPos:2 jonas:2 banggac:3 " +
				"banggacPos:2 huyetap:6 nhiptim:8 nhietke:4 khanmat:3 chuomda:3 popupPhache:6 binhnuoc:6 lynuoc:6 chan:2");
			Player.MakeAsset(manager.effect);
			Player.MakeAsset(manager.clickEffect);
			manager.nuoc.fillAmount = 0;
			manager.nuoc2.fillAmount = 0;
			manager.ytuong[0].transform.localScale = Vector3.zero;
			manager.popupPhache[0].transform.localScale = Vector3.zero;
			scene.Touchable(scene.Make("box"), "box");
			scene.Touchable(scene.Make("face"), "face");

			// The right panel: the tools in the order HienYTuong opens them. Two slots, and a third
			// (where the heart tool stands) in which the later tools grow from nothing.
			scene.Add<BangGacLv5>("banggac[0]");
			scene.Add<HuyetApLv5>("huyetap[0]");
			scene.Add<NhipTimLv5>("nhiptim[0]");
			scene.Add<NhietKeLv5>("nhietke[0]");
			scene.Add<ChuomDaLv5>("chuomda[0]");
			GameObject phaChe = scene.Add<PhaCheLv5>("iconRight[6]").gameObject;
			manager.iconRight = new[] { manager.banggac[0], manager.huyetap[0], manager.nhiptim[0], manager.nhietke[0], manager.khanmat[0], manager.chuomda[0], phaChe };
			Vector3 slot0 = manager.iconRightPos[0].transform.position, slot1 = manager.iconRightPos[1].transform.position;
			Vector3 slot2 = manager.nhiptim[0].transform.position;
			manager.banggac[0].transform.position = slot0;
			manager.huyetap[0].transform.position = slot1;
			for (int i = 3; i < manager.iconRight.Length; i++)
			{
				manager.iconRight[i].transform.position = slot2;
				manager.iconRight[i].transform.localScale = Vector3.zero;
			}
			for (int i = 0; i < 6; i++)
			{
				if (i != 4)
					manager.iconRight[i].AddComponent<MouseDrag>();
			}
			// Home slots: where each tool stands when it is opened.
			foreach (GameObject home in new[] { manager.banggac[1], manager.huyetap[1], manager.nhiptim[1], manager.nhietke[1], manager.khanmat[1] })
				home.transform.position = slot0;
			manager.chuomda[1].transform.position = slot1;

			// The towel: the icon khanmat[0] and, in its place, the copy khanmat[2] that is dragged.
			KhanMatLv5 towel = scene.Add<KhanMatLv5>("khanmat[2]");
			towel.transform.position = slot0;
			towel.GetComponent<SpriteRenderer>().enabled = false;
			towel.gameObject.AddComponent<MouseDrag>();
			towel.gameObject.AddComponent<AudioSource>().clip = new AudioClip("wipe");
			towel.GetComponent<AudioSource>().enabled = false;

			// The drink: three fruits and two decoys; the jug takes them, then pours into the glass.
			for (int i = 1; i < 6; i++)
			{
				GameObject fruit = manager.popupPhache[i];
				fruit.AddComponent<MouseDrag>();
				if (i <= 3)
				{
					ChanhLv5 chanh = scene.Add<ChanhLv5>(fruit.name);
					chanh.count = i;
					chanh.posBack.transform.position = fruit.transform.position;
					chanh.effect.SetActive(false);
				}
				else
				{
					CamDuaLv5 decoy = scene.Add<CamDuaLv5>(fruit.name);
					decoy.count = i;
					decoy.posBack.transform.position = fruit.transform.position;
				}
			}
			GameObject jug = scene.Add<BinhNuocLv5>("binhnuoc[0]").gameObject;
			jug.GetComponent<BinhNuocLv5>().enabled = false;
			scene.Touchable(jug, "binhnuoc");
			scene.Touchable(manager.lynuoc[0], "cocnuoc");

			foreach (GameObject hidden in new[] { manager.background, manager.muitenhuongdan, manager.uiRight, manager.effectDone, manager.banggac[2],
				manager.huyetap[5], manager.nhietke[2], manager.nhietke[3], manager.chuomda[2], jug, manager.binhnuoc[3], manager.binhnuoc[5],
				manager.lynuoc[1], manager.lynuoc[3], manager.lynuoc[5], towel.effect, towel.effectDone })
				hidden.SetActive(false);
			for (int i = 1; i < manager.ytuong.Length; i++)
				manager.ytuong[i].SetActive(false);
			scene.Link();
		}
	}
}
