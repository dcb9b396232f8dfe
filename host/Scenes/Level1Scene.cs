// Level 1, the morning routine: toothbrush and cup on the mouth, towel on the face, comb through
// the stray hairs, perfume on the head, then five items packed into the bag's slots.
using StandIn;
using UnityEngine;

namespace Host
{
	public static class Level1Scene
	{
		public static void Build()
		{
			SceneBuilder scene = new SceneBuilder();
			Level1Manager manager = scene.Make("Level1Manager").AddComponent<Level1Manager>();
			scene.LevelShared(manager);
			scene.Fill(manager, "lucy:2 dongho:2 donghoPos:2 uiRight:3 popupNoi:1 banchai:4 cocnuoc:5 khanmat:3 luoc:3 " +
				"tocroi:3 nuochoa:3 tui:2 dodac:5 manhDoDac:5 dodacPos:5 huongdanGhep:5");
			manager.brightColor = new Color(1, 1, 1, 1);
			manager.darkColor = new Color(0.5f, 0.5f, 0.5f, 1);
			Player.MakeAsset(manager.effect);
			Player.MakeAsset(manager.clickEffect);
			manager.effectDone.SetActive(false);
			manager.background.SetActive(false);

			// The tools wait on their home slots ([1]); the targets stand where banchai[3] is.
			foreach (GameObject[] tool in new[] { manager.banchai, manager.cocnuoc, manager.khanmat, manager.luoc, manager.nuochoa })
			{
				tool[0].transform.position = tool[1].transform.position;
				tool[0].GetComponent<SpriteRenderer>().color = manager.darkColor;
			}
			manager.banchai[0].GetComponent<SpriteRenderer>().color = manager.brightColor;
			scene.Touchable(scene.Make("mieng"), "mieng").transform.position = manager.banchai[3].transform.position;
			scene.Touchable(scene.Make("face"), "face").transform.position = manager.banchai[3].transform.position;
			scene.Touchable(scene.Make("dau"), "dau");

			BanChaiLv1 brush = scene.Add<BanChaiLv1>("banchai[0]");
			Effects(brush.gameObject, brush.effect, brush.effectDone);
			scene.Add<CocNuocLv1>("cocnuoc[0]").gameObject.AddComponent<MouseDrag>();
			KhanMatLv1 towel = scene.Add<KhanMatLv1>("khanmat[0]");
			towel.gameObject.AddComponent<MouseDrag>();
			Effects(towel.gameObject, towel.effect, towel.effectDone);
			LuocLv1 comb = manager.luoc[0].AddComponent<LuocLv1>();
			comb.muitenhuongdan = manager.muitenhuongdan;
			scene.Fill(comb);
			comb.tag = "luoc";
			Effects(comb.gameObject, comb.effect, comb.effectDone);
			foreach (GameObject strand in manager.tocroi)
			{
				scene.Touchable(strand, "tocroi").AddComponent<TocRoiLv1>();
				strand.AddComponent<Rigidbody2D>().gravityScale = 0;
			}
			manager.nuochoa[0].AddComponent<NuocHoaLv1>();
			manager.tui[0].AddComponent<TuiLv1>();
			manager.tui[1].transform.localScale = Vector3.zero;

			// The packing view stands in rows of its own: items and slots differ in y, as the
			// manager's "still at home" test needs.
			for (int i = 0; i < 5; i++)
			{
				manager.dodacPos[i].transform.position = new Vector3(i * 3 - 6, 21, 0);
				manager.manhDoDac[i].transform.position = new Vector3(i * 3 - 6, 27, 0);
				manager.manhDoDac[i].tag = "xepdo";
				manager.huongdanGhep[i].transform.position = manager.manhDoDac[i].transform.position;
				manager.huongdanGhep[i].SetActive(false);
				manager.dodac[i].AddComponent<XepDoLv1>().count = i;
				manager.dodac[i].SetActive(false);
			}
			scene.Link();
		}

		/// <summary>A tool's sound plays while it works; its effects show only then.</summary>
		static void Effects(GameObject tool, GameObject effect, GameObject effectDone)
		{
			tool.AddComponent<AudioSource>().clip = new AudioClip(tool.name + " sound");
			tool.GetComponent<AudioSource>().enabled = false;
			effect.SetActive(false);
			effectDone.SetActive(false);
		}
	}
}
