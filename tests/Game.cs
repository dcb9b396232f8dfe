// Test helper: opens a scene of the host's build list with empty saved progress and a fixed
// random seed, types host commands, and reads what was printed. Tests run one at a time: the
// player is static, as Unity's is.
using System;
using System.IO;
using Host;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public sealed class Game : IDisposable
	{
		public readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

		/// <summary>
		/// Opens the scene; sound is on, as the boot scene leaves it. "extra" runs after the
		/// scene's builder, before its objects wake.
		/// </summary>
		public Game(string scene, int seed = 1, Action extra = null)
		{
			Environment.SetEnvironmentVariable("GAME_DATA", DataPath);
			Scenes.Register();
			if (extra != null)
			{
				int index = Player.SceneIndex(scene);
				Action build = Player.BuildList[index].Value;
				Player.BuildList[index] = new System.Collections.Generic.KeyValuePair<string, Action>(scene, () => { build(); extra(); });
			}
			Player.Output = null;
			Player.Reset(seed);
			SoundManager.checkSoundOff = true;
			Player.Open(Player.SceneIndex(scene));
			Player.Frame();
		}

		/// <summary>Runs host commands, one a line, and fails on any exception a script threw.</summary>
		public Game Do(params string[] lines)
		{
			foreach (string line in lines)
				Commands.Execute(line);
			Assert.Empty(Player.Errors);
			return this;
		}

		public bool Saw(string line)
		{
			return Player.Log.Contains(line);
		}

		public int Count(string line)
		{
			return Player.Log.FindAll(l => l == line).Count;
		}

		public GameObject Object(string name)
		{
			return Player.Objects.Find(go => go.name == name);
		}

		public bool CanTouch(string name)
		{
			return Commands.Touchable().Contains(name);
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("GAME_DATA", null);
			Application.internetReachability = NetworkReachability.NotReachable;
			if (Directory.Exists(DataPath))
				Directory.Delete(DataPath, true);
		}
	}
}
