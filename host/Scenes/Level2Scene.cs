// Level 2: the nurse speaks, three patient buttons come in; the chosen patient gets height,
// weight, blood pressure, heart rate and grip checks, each by dragging a tool onto the "box".
using System.Reflection;
using StandIn;
using UnityEngine;

namespace Host
{
	public static class Level2Scene
	{
		public static void Build()
		{
			SceneBuilder scene = new SceneBuilder();
			scene.LevelShared();
			Level2Manager manager = scene.Add<Level2Manager>("Level2Manager", "bacsy:3 choose:3 choosePos:3 popupNoi:2");
			foreach (GameObject hidden in new[] { manager.background, manager.muitenhuongdan, manager.uiRight, manager.effectDone })
				hidden.SetActive(false);
			Player.MakeAsset(manager.effect);
			Player.MakeAsset(manager.clickEffect);
			// Every button holds the same arrays: the tools call the first button found, the
			// tapped one moves its patient.
			ChoosePeopleLv2 first = scene.Add<ChoosePeopleLv2>(manager.choose[0].name, "people:3 ytuong:6 icon:0 thuocdo:3 "
				+ "thuocdoPos:6 daydoPos:6 thongbao:10 cando:3 huyetap:5 nhiptim:8 luctay:5 posMove:4 posMoveEvan:4 posMoveLucy:4 posMoveSophie:4");
			first.icon = new[] { first.thuocdo[0], first.cando[0], first.huyetap[0], first.nhiptim[0], first.luctay[0] };
			for (int i = 1; i < manager.choose.Length; i++)
			{
				ChoosePeopleLv2 other = manager.choose[i].AddComponent<ChoosePeopleLv2>();
				foreach (FieldInfo field in typeof(ChoosePeopleLv2).GetFields())
					field.SetValue(other, field.GetValue(first));
				other.countPeople = i;
			}
			first.people[0].AddComponent<EvanLv2>();
			first.people[1].AddComponent<LucyLv2>();
			first.people[2].AddComponent<SophieLv2>();
			scene.Touchable(first.box, "box");
			first.thuocdo[0].AddComponent<ThuocDoLv2>();
			first.cando[0].AddComponent<CanDoLv2>();
			first.huyetap[0].AddComponent<HuyetApLv2>();
			first.nhiptim[0].AddComponent<NhipTimLv2>();
			first.luctay[0].AddComponent<LucTayLv2>();
			foreach (GameObject[] tool in new[] { first.thuocdo, first.cando, first.huyetap, first.nhiptim, first.luctay })
			{
				tool[0].AddComponent<MouseDrag>();
				tool[1].transform.position = tool[0].transform.position;
			}
			for (int i = 1; i < first.ytuong.Length; i++)
				first.ytuong[i].SetActive(false);
			foreach (GameObject notice in first.thongbao)
				notice.SetActive(false);
			first.luctay[2].transform.localScale = Vector3.zero;
			first.luctay[3].SetActive(false);
			first.luctay[4].SetActive(false);
			scene.Link();
		}
	}
}
