// Level 10, the party: wipe the sweat off the friends, build a pizza with toppings, blend the three
// fruits the mix asks for (hoaquaMix shows them), pour, then feed slices and cups to whichever mouth
// the code opens. The last level: it ends with the check list, the stars, and only the replay and
// home buttons.
using StandIn;
using UnityEngine;

namespace Host
{
	public static class Level10Scene
	{
		public static void Build()
		{
			SceneBuilder scene = new SceneBuilder();
			scene.LevelShared(null, false);
			Level10Manager manager = scene.Add<Level10Manager>("Level10Manager", "khan:3 jonasMean:5 lucyMean:3 sophieMean:3 evanMean:3 " +
				"pizza:3 popupPizza:2 uiPizza:3 iconNguyenLieu:3 miengPizza:5 miengPizzaPos:5 iconRau:2 rau:2 iconPhugia:2 phugia:2 " +
				"iconThit:2 thit:2 popupPhaChe:3 cocxay:7 hoaquaMix:6 hoaquaMixPos:3 hoaqua:6 hoaquaPos:6 nap:4 cocnuoc:9 mieng:4");
			Player.MakeAsset(manager.effect);
			Player.MakeAsset(manager.clickEffect);
			manager.nuoccoc.fillAmount = 0;

			// The towel: khan[1] lies at rest, khan[0] (in its place, unseen) is dragged over the
			// three sweat drops ("vetban"), which in turn feel the towel ("khan").
			KhanLv10 towel = scene.Add<KhanLv10>("khan[0]", "mohoi:3");
			towel.gameObject.tag = "khan";
			towel.gameObject.AddComponent<MouseDrag>();
			towel.transform.position = manager.khan[1].transform.position;
			towel.GetComponent<SpriteRenderer>().enabled = false;
			foreach (GameObject drop in towel.mohoi)
			{
				drop.GetComponent<CircleCollider2D>().enabled = true;
				drop.tag = "vetban";
				scene.Add<MoHoilv10>(drop.name);
			}

			// The pizza: the box opens the popup, three tabs show the topping icons, the exit button
			// closes it; the slices wait at their home spots.
			manager.pizza[0].AddComponent<OpenPizzaLv10>();
			manager.popupPizza[0].transform.localScale = Vector3.zero;
			manager.popupPizza[1].GetComponent<CircleCollider2D>().enabled = true;
			manager.popupPizza[1].AddComponent<ExitPizzaLv10>();
			for (int i = 0; i < manager.iconNguyenLieu.Length; i++)
				manager.iconNguyenLieu[i].AddComponent<ChangeNguyenLieuLv10>().count = i;
			for (int i = 0; i < manager.iconRau.Length; i++)
				manager.iconRau[i].AddComponent<ChangeRauLv10>().count = i;
			for (int i = 0; i < manager.iconPhugia.Length; i++)
				manager.iconPhugia[i].AddComponent<ChangePhuGiaLv10>().count = i;
			for (int i = 0; i < manager.iconThit.Length; i++)
				manager.iconThit[i].AddComponent<ChangeThitLv10>().count = i;
			for (int i = 0; i < manager.miengPizza.Length; i++)
			{
				manager.miengPizza[i].AddComponent<MiengPizzaLv10>().count = i;
				manager.miengPizza[i].AddComponent<MouseDrag>();
				manager.miengPizza[i].transform.position = manager.miengPizzaPos[i].transform.position;
			}

			// The blender: six fruits on their shelf spots go into the jug cocxay[0] ("box"), then
			// the lid, the power button, and the jug is poured into the glass cocxay[4] ("cocnuoc").
			manager.popupPhaChe[0].AddComponent<OpenPhaCheLv10>();
			manager.popupPhaChe[1].transform.localScale = Vector3.zero;
			manager.popupPhaChe[2].AddComponent<PowerLv10>();
			for (int i = 0; i < manager.hoaqua.Length; i++)
			{
				manager.hoaqua[i].AddComponent<PhaCheLv10>().count = i;
				manager.hoaqua[i].AddComponent<MouseDrag>();
				manager.hoaqua[i].transform.position = manager.hoaquaPos[i].transform.position;
			}
			manager.nap[0].AddComponent<NapLv10>();
			manager.nap[0].AddComponent<MouseDrag>();
			manager.nap[0].transform.position = manager.nap[1].transform.position;
			manager.cocxay[0].AddComponent<CocXayLv10>().enabled = false;
			manager.cocxay[0].tag = "box";
			manager.cocxay[0].GetComponent<SpriteRenderer>().enabled = false;
			scene.Touchable(manager.cocxay[4], "cocnuoc");

			// The three cups stand at their homes cocnuoc[6..8]; the friends' mouths take the food.
			for (int i = 0; i < 3; i++)
			{
				manager.cocnuoc[i].AddComponent<CocNuocLv10>().count = i;
				manager.cocnuoc[i].AddComponent<MouseDrag>();
				manager.cocnuoc[i].transform.position = manager.cocnuoc[i + 6].transform.position;
			}
			foreach (GameObject mouth in manager.mieng)
				mouth.tag = "mieng";

			foreach (GameObject[] bubble in new[] { manager.jonasMean, manager.lucyMean, manager.sophieMean, manager.evanMean })
			{
				bubble[0].transform.localScale = Vector3.zero;
				for (int i = 1; i < bubble.Length; i++)
					bubble[i].SetActive(false);
			}
			foreach (GameObject[] hidden in new[] { manager.khanPos, manager.iconRau, manager.rau, manager.iconPhugia, manager.phugia, manager.iconThit,
				manager.thit, manager.hoaquaMix, manager.cocnuoc })
			{
				foreach (GameObject go in hidden)
					go.SetActive(false);
			}
			foreach (GameObject hidden in new[] { manager.background, manager.tayhuongdan, manager.muitenhuongdan, manager.effectDone, towel.effectLau,
				towel.effectDone, manager.pizza[1], manager.pizza[2], manager.popupPizza[1], manager.cocxay[2], manager.cocxay[3], manager.cocxay[6], manager.nap[3] })
				hidden.SetActive(false);
			scene.Link();
		}
	}
}
