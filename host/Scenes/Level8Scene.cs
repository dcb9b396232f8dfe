// Level 8: tidy the room. Trash into the bin, the ball into its box, sweep the stains, two pots
// onto their places, the speaker's four pieces, then the screw.
using UnityEngine;

namespace Host
{
	public static class Level8Scene
	{
		public static void Build()
		{
			SceneBuilder scene = new SceneBuilder();
			scene.LevelShared();
			// The numbers give each array's length on the manager; the indexes below stay inside
			// them, for example chaucayPos:6 covers chaucayPos[5] and tovit:6 covers tovit[3].
			Level8Manager manager = scene.Add<Level8Manager>("Level8Manager",
				"lucy:3 evan:3 thungrac:6 napRacPos:3 rac:4 racPos:4 hop:6 naphopPos:3 bong:2 choi:3 vetban:4 vetbanPos:4 "
				+ "sualoa:3 manhloa:4 manhloaPos:4 miengghep:4 tovit:6 oc:3 chaucay:3 chaucayPos:6");
			// chaucayPos[2] and [3] stay active: the pot targets are moved onto them and they are
			// made touchable at the end.
			foreach (GameObject hidden in new[] { manager.tayhuongdan, manager.muitenhuongdan, manager.effectDone, manager.background,
				manager.chaucayPos[0], manager.chaucayPos[1], manager.chaucayPos[4], manager.chaucayPos[5], manager.tovit[3] })
				hidden.SetActive(false);
			scene.Touchable(manager.thungrac[0], "box");
			// The bin and the ball's box share the "box" tag, as do the invisible speaker slots
			// set in the loop below.
			scene.Touchable(manager.hop[0], "box");
			for (int i = 0; i < 4; i++)
			{
				// Each trash piece and speaker piece gets its index as count, matching racPos,
				// manhloaPos and miengghep by position in the arrays.
				manager.rac[i].transform.position = manager.racPos[i].transform.position;
				manager.rac[i].AddComponent<DonRacLv8>().count = i;
				manager.rac[i].AddComponent<MouseDrag>();
				manager.manhloa[i].AddComponent<ManhGhepLoaLv8>().count = i;
				manager.manhloa[i].AddComponent<MouseDrag>();
				manager.manhloa[i].SetActive(false);
				manager.miengghep[i].tag = "box";
				manager.miengghep[i].GetComponent<SpriteRenderer>().enabled = false;
			}
			// The ball starts where bong[1] stands.
			manager.bong[0].transform.position = manager.bong[1].transform.position;
			manager.bong[0].AddComponent<BongLv8>();
			manager.bong[0].AddComponent<MouseDrag>();
			GameObject broom = manager.choi[0];
			broom.tag = "choi";
			broom.AddComponent<AudioSource>().clip = new AudioClip("sweep");
			// The sweep sound stays off until a script turns it on.
			broom.GetComponent<AudioSource>().enabled = false;
			broom.AddComponent<ChoiLv8>();
			// The box script sits on the broom's own object and points back at the broom.
			ChoiBoxLv8 broomBox = scene.Add<ChoiBoxLv8>(broom.name);
			broomBox.choi = broom;
			broomBox.effect.SetActive(false);
			broomBox.effectDone.SetActive(false);
			broom.AddComponent<MouseDrag>();
			for (int i = 0; i < 4; i++)
			{
				// Two stains lie under each other, so one sweep covers a pair.
				manager.vetban[i].transform.position = manager.vetban[i / 2 * 2].transform.position;
				manager.vetban[i].tag = "vetban";
				VetBanLv8 stain = manager.vetban[i].AddComponent<VetBanLv8>();
				stain.choi1 = broom;
				stain.muitenhuongdan = manager.muitenhuongdan;
				scene.Fill(stain);
				stain.effect.SetActive(false);
				manager.vetbanPos[i].SetActive(false);
			}
			for (int i = 0; i < 2; i++)
			{
				manager.chaucay[i].tag = "xepdo";
				manager.chaucay[i].AddComponent<ChauCayLv8>().count = i;
				manager.chaucay[i].AddComponent<MouseDrag>();
				// Pot 0's target moves onto chaucayPos[2] ("binhnuoc") and pot 1's onto
				// chaucayPos[3] ("cocnuoc").
				manager.chaucayPos[i].transform.position = manager.chaucayPos[i + 2].transform.position;
				manager.chaucayPos[i].AddComponent<ChauCayPosLv8>().muitenhuongdan = manager.muitenhuongdan;
				scene.Touchable(manager.chaucayPos[i]);
			}
			scene.Touchable(manager.chaucayPos[2], "binhnuoc");
			scene.Touchable(manager.chaucayPos[3], "cocnuoc");
			scene.Touchable(manager.oc[0], "box");
			// All three screws start hidden, oc[0] included, even though it was just made
			// touchable.
			foreach (GameObject screw in manager.oc)
				screw.SetActive(false);
			manager.tovit[0].AddComponent<TovitLv8>();
			manager.tovit[0].AddComponent<MouseDrag>();
			// The repaired speaker starts at zero scale.
			manager.sualoa[0].transform.localScale = Vector3.zero;
			manager.sualoa[1].GetComponent<SpriteRenderer>().enabled = false;
			scene.Link();
		}
	}
}
