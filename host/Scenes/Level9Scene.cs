// Level 9, the dance show: decorate the shoes and the shirt (a logo and a decoration), OK, four
// taps on the dance cues, fireworks, then the medal dragged onto Lucy.
using StandIn;
using UnityEngine;

namespace Host
{
	public static class Level9Scene
	{
		public static void Build()
		{
			SceneBuilder scene = new SceneBuilder();
			scene.LevelShared();
			Level9Manager manager = scene.Add<Level9Manager>("Level9Manager",
				"den:3 bongden:3 phaohoa:4 iconRight:6 iconClick:5 iconClickPos:10 iconTroi:4 iconTroiPos:4 vong:4 iconDen:0 dongdoiPos:0"
				+ " healthBar:2 giamkhaoPos:3 iconLogo:5 logoPopup:5 logoLucy:5 iconTrangTri:5 trantriPopup:5 trangtriLucy:5"
				+ " iconTrangSuc:7 trangsucGiay:14 huychuong:3");
			manager.brightColor = new Color(1, 1, 1, 1);
			foreach (GameObject prefab in new[] { manager.effect, manager.clickEffect, manager.effectPhao })
				Player.MakeAsset(prefab);
			foreach (GameObject hidden in new[] { manager.lucy, manager.ok, manager.effectDone, manager.background, manager.muitenhuongdan,
				manager.healthBar[0], manager.phaohoa[3], manager.giamkhaoPos[1] })
				hidden.SetActive(false);
			manager.popupGiay.transform.localScale = Vector3.zero;
			manager.popupAo.transform.localScale = Vector3.zero;
			manager.healthBar[1].transform.localScale = new Vector3(1, 0, 1);
			manager.loa.GetComponent<Animator>().enabled = false;

			// The shoe popup: seven jewels, each shown in the popup (i) and on the shoe (i + 7).
			manager.giay.AddComponent<TranTriGiayLv9>();
			for (int i = 0; i < manager.iconTrangSuc.Length; i++)
				scene.Touchable(manager.iconTrangSuc[i]).AddComponent<ChangeTrangSucGiayLv9>().count = i;
			foreach (GameObject jewel in manager.trangsucGiay)
				jewel.SetActive(false);
			scene.Touchable(scene.Make("ExitGiayLv9")).AddComponent<ExitGiayLv9>();

			// The shirt popup: tab 0 shows the decorations, tab 1 the logos (shown at start).
			manager.ao.AddComponent<TrangTriAoLv9>();
			for (int i = 0; i < 2; i++)
				manager.iconRight[i].AddComponent<ChangeIconAoLv9>().count = i;
			for (int i = 0; i < 5; i++)
			{
				manager.iconLogo[i].AddComponent<ChangeLogoLv9>().count = i;
				manager.iconTrangTri[i].AddComponent<ChangeTrangSucLv9>().count = i;
				foreach (GameObject hidden in new[] { manager.iconTrangTri[i], manager.logoPopup[i], manager.logoLucy[i], manager.trantriPopup[i], manager.trangtriLucy[i] })
					hidden.SetActive(false);
			}
			scene.Touchable(manager.ok).AddComponent<ExitTrangTriLv9>();

			// The dance stage, off the grid: five tap spots in a row, each lane's ring on its spot
			// and its falling icon 6 units above. The wall lies nearer the camera over all five.
			for (int i = 0; i < 5; i++)
				manager.iconClickPos[i].transform.position = new Vector3(50 + (i - 2) * 1.2f, 0, 0);
			for (int i = 0; i < 4; i++)
			{
				manager.iconClick[i].AddComponent<DanceStepLv9>();
				Vector3 spot = manager.iconClickPos[i].transform.position;
				manager.vong[i].transform.position = spot;
				manager.vong[i].SetActive(false);
				manager.iconTroiPos[i].transform.position = new Vector3(spot.x, spot.y + 6, 0);
				manager.iconTroi[i].transform.position = manager.iconTroiPos[i].transform.position;
			}
			manager.tuong.transform.position = new Vector3(50, 0, -1);
			manager.tuong.GetComponent<BoxCollider2D>().size = new Vector2(6, 1.5f);
			manager.phaohoa[0].AddComponent<BanPhaoLv9>();
			manager.phaohoa[3].GetComponent<Animator>().enabled = false;

			// The judge walks in on giamkhaoPos[0]; the medal drags onto its copy on Lucy.
			scene.Judge(manager.giamkhaoPos[0]);
			manager.huychuong[0].AddComponent<HuyChuongLv9>();
			manager.huychuong[0].AddComponent<MouseDrag>();
			manager.huychuong[0].GetComponent<Animator>().enabled = false;
			manager.huychuong[2].tag = "xepdo";
			manager.huychuong[2].GetComponent<SpriteRenderer>().enabled = false;
			scene.Link();
		}
	}
}
