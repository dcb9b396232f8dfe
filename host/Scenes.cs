// The build list: the boot scene first (index 0), then the start screen, the loading screen, the
// level select and the ten levels. Each scene is a class NAME + "Scene" with a static Build().
using System;
using System.Collections.Generic;
using StandIn;

namespace Host
{
	public static class Scenes
	{
		static readonly string[] order = { "Boot", "Start", "LoadLevel", "SelectLevel",
			"Level1", "Level2", "Level3", "Level4", "Level5", "Level6", "Level7", "Level8", "Level9", "Level10" };

		/// <summary>Fills the player's build list with the scenes that have a builder, in order.</summary>
		public static void Register()
		{
			Player.BuildList.Clear();
			foreach (string name in order)
			{
				Type scene = Type.GetType("Host." + name + "Scene");
				if (scene != null)
					Player.BuildList.Add(new KeyValuePair<string, Action>(name, (Action)Delegate.CreateDelegate(typeof(Action), scene.GetMethod("Build"))));
			}
		}

		public static List<string> Names()
		{
			return Player.BuildList.ConvertAll(scene => scene.Key);
		}
	}
}
