// Level 6: Lucy, Sophie and Evan are dressed from scrolling lists (a bag switches the character,
// three tabs each), then the photo is taken, discarded or saved.
// Each character's left panel (uiLeft) holds its list: the list's object (the drag area, one gap
// below the centre), its content panel and its centre mark are the panel's children, the items
// are the content panel's children, so the lists slide in with the panel and scroll with the
// content as in the Unity scene.
using System;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static class Level6Scene
	{
		static readonly string[] names = { "Lucy", "Sophie", "Evan" };
		static readonly Type[] dressers = { typeof(LucyLv6), typeof(SophieLv6), typeof(EvanLv6) };
		static readonly Type[][] tabs = {
			new[] { typeof(ThayQuanAoLucyLv6), typeof(ThayGiayLucyLv6), typeof(ThayNoLucyLv6) },
			new[] { typeof(ThayQuanAoSophieLv6), typeof(ThayGiaySophieLv6), typeof(ThayBongSophieLv6) },
			new[] { typeof(ThayQuanAoEvanLv6), typeof(ThayTatEvanLv6), typeof(ThayBangEvanLv6) } };
		static readonly Type[][] items = {
			new[] { typeof(QuanAoLucyLv6), typeof(GiayLucyLv6), typeof(NoLucyLv6) },
			new[] { typeof(QuanAoSophieLv6), typeof(GiaySophieLv6), typeof(BongSophieLv6) },
			new[] { typeof(QuanAoEvanLv6), typeof(TatEvanLv6), typeof(BangEvanLv6) } };
		// Items per tab: the slices the tabs give the list (amount, arrayLength).
		static readonly int[][] tabSizes = { new[] { 5, 5, 5 }, new[] { 5, 5, 5 }, new[] { 5, 4, 5 } };
		static readonly Type[] lists = { typeof(ScrollLucyLv6), typeof(ScrollSophieLv6), typeof(ScrollLv7) };
		static readonly string[] wornFields = { "quanaoThay", "tatThay", "bangThay" };
		// Worn pieces: as long as each character's Change* methods read (pairs at +4 or +5).
		static readonly int[][] worn = { new[] { 5, 10, 5 }, new[] { 10, 10, 10 }, new[] { 5, 8, 10 } };
		// Gap between list items: only the centred item lies within 1.2 of the centre, so only it
		// can be tapped.
		const int Gap = 3;

		public static void Build()
		{
			SceneBuilder scene = new SceneBuilder();
			scene.LevelShared();
			GameObject[] peoplePos = Row(scene, "peoplePos", 5);
			peoplePos[0].transform.localScale = new Vector3(0.5f, 0.5f, 1);
			for (int i = 2; i < 5; i++)
				peoplePos[i].transform.localScale = new Vector3(1.3f, 1.3f, 1);
			GameObject[] shown = Row(scene, "iconShown", 3), hidden = Row(scene, "iconHidden", 3);
			// Beyond the grid's columns, so nothing else lies in reach of the lists.
			GameObject panelShown = scene.Make("uiLeftShown"), panelHidden = scene.Make("uiLeftHidden");
			panelShown.transform.position = new Vector3(45, 0, 0);
			panelHidden.transform.position = new Vector3(60, 0, 0);
			GameObject[] people = new GameObject[3], bags = new GameObject[3], panels = new GameObject[3];
			GameObject[][] icons = new GameObject[3][];
			MonoBehaviour[] dress = new MonoBehaviour[3];
			for (int c = 0; c < 3; c++)
			{
				people[c] = scene.Make(names[c]);
				GameObject stand = peoplePos[c == 0 ? 1 : 0];
				people[c].transform.position = stand.transform.position;
				people[c].transform.localScale = stand.transform.localScale;
				bags[c] = scene.Make(dressers[c].Name);
				dress[c] = (MonoBehaviour)Put(bags[c], dressers[c]);
				icons[c] = new GameObject[3];
				for (int t = 0; t < 3; t++)
				{
					icons[c][t] = scene.Make(tabs[c][t].Name);
					icons[c][t].transform.position = hidden[t].transform.position;
					Put(icons[c][t], tabs[c][t]);
				}
				panels[c] = scene.Make("uiLeft" + names[c]);
				panels[c].transform.position = panelHidden.transform.position;
				Set(dress[c], "iconLeftEvan", List(scene, c, panels[c], out GameObject content));
				Set(dress[c], "scrollview", content);
				for (int w = 0; w < 3; w++)
				{
					GameObject[] pieces = Row(scene, dressers[c].Name + "." + wornFields[w], worn[c][w]);
					foreach (GameObject piece in pieces)
						piece.SetActive(false);
					Set(dress[c], wornFields[w], pieces);
				}
			}
			// Each character's arrays start with its own: people, bag, icons (then the shown slots),
			// panel; the others' icons leave to the hidden slots.
			for (int c = 0; c < 3; c++)
			{
				int a = (c + 1) % 3, b = (c + 2) % 3;
				Set(dress[c], "people", new[] { people[c], people[a], people[b] });
				Set(dress[c], "peoplePos", peoplePos);
				Set(dress[c], "bag", new[] { bags[c], bags[a], bags[b] });
				Set(dress[c], "iconRightEvan", Join(icons[c], shown));
				Set(dress[c], "iconRightLucy", Join(icons[a], hidden));
				Set(dress[c], "iconRightSophie", icons[b]);
				Set(dress[c], "uiLeft", new[] { panels[c], panels[a], panels[b], panelShown, panelHidden });
				scene.Fill(dress[c]);
			}
			// The manager's middle character (Lucy) is on stage and speaks first.
			GameObject managerObject = scene.Make("Level6Manager");
			Level6Manager manager = managerObject.AddComponent<Level6Manager>();
			managerObject.AddComponent<TakePicture>();
			manager.people = new[] { people[2], people[0], people[1] };
			manager.bag = new[] { bags[2], bags[0], bags[1] };
			manager.iconRight = Join(icons[0], shown);
			scene.Fill(manager, "popupNoi:1");
			manager.takePicture.GetComponent<CircleCollider2D>().enabled = true;
			manager.takePicture.AddComponent<TakePicLv6>();
			manager.takePicture.SetActive(false);
			manager.exitPic.AddComponent<ExitPicLv6>();
			manager.savePic.AddComponent<SavePiclv6>();
			manager.khunghinh.transform.localScale = Vector3.zero;
			manager.background.SetActive(false);
			manager.effectDone.SetActive(false);
			Player.MakeAsset(manager.effect);
			Player.MakeAsset(manager.clickEffect);
			scene.Link();
		}

		/// <summary>A character's scroll list on its panel; returns the items, hidden until a tab shows them.</summary>
		static GameObject[] List(SceneBuilder scene, int c, GameObject panel, out GameObject content)
		{
			string name = lists[c].Name;
			MonoBehaviour list = (MonoBehaviour)Put(scene.Touchable(scene.Make(name)), lists[c]);
			list.transform.parent = panel.transform;
			list.transform.localPosition = new Vector3(0, -Gap, 0);
			RectTransform contentRect = Rect(scene, name + ".panel", panel.transform, 0);
			RectTransform center = Rect(scene, name + ".center", panel.transform, 0);
			int total = tabSizes[c][0] + tabSizes[c][1] + tabSizes[c][2];
			Image[] hop = new Image[total];
			GameObject[] shownByTabs = new GameObject[total];
			int n = 0;
			for (int t = 0; t < 3; t++)
			{
				for (int k = 0; k < tabSizes[c][t]; k++, n++)
				{
					RectTransform item = Rect(scene, items[c][t].Name + "[" + k + "]", contentRect, -Gap * k);
					hop[n] = item.gameObject.AddComponent<Image>();
					Set(Put(item.gameObject, items[c][t]), "count", k);
					item.gameObject.SetActive(false);
					shownByTabs[n] = item.gameObject;
				}
			}
			Set(list, "panel", contentRect);
			Set(list, "center", center);
			Set(list, "hop", hop);
			scene.Fill(list);
			ScrollDragTrigger drag = list.gameObject.AddComponent<ScrollDragTrigger>();
			drag.target = list;
			drag.content = contentRect;
			content = contentRect.gameObject;
			return shownByTabs;
		}

		static RectTransform Rect(SceneBuilder scene, string name, Transform parent, float y)
		{
			RectTransform rect = scene.Make(name).AddComponent<RectTransform>();
			rect.parent = parent;
			rect.anchoredPosition = new Vector2(0, y);
			return rect;
		}

		static GameObject[] Row(SceneBuilder scene, string name, int length)
		{
			GameObject[] row = new GameObject[length];
			for (int i = 0; i < length; i++)
				row[i] = scene.Make(name + "[" + i + "]");
			return row;
		}

		static GameObject[] Join(GameObject[] first, GameObject[] second)
		{
			GameObject[] joined = new GameObject[first.Length + second.Length];
			first.CopyTo(joined, 0);
			second.CopyTo(joined, first.Length);
			return joined;
		}

		static Component Put(GameObject go, Type type)
		{
			return (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
		}

		static void Set(object script, string field, object value)
		{
			script.GetType().GetField(field).SetValue(script, value);
		}
	}
}
