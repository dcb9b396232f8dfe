// Stand-in for the Unity engine's static services: Time, Input, Debug, Application, PlayerPrefs,
// SceneManager, the coroutine yield types and PropertyAttribute. What a player would see or hear
// (scene loaded, prefs written, URL opened, quit, log text) is printed through StandIn.Player.
using System;
using System.Collections.Generic;
using System.IO;
using StandIn;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get { return Player.Step * timeScale; } }
		public static float time { get { return (float)Player.time; } }
	}

	public static class Input
	{
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key)
		{
			return Player.keysDown.Contains(key);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Player.Print("log: " + message);
		}
	}

	public static class Application
	{
		/// <summary>
		/// Always false in this stub; Unity returns true when the game runs inside the Editor.
		/// </summary>
		public static bool isEditor { get { return false; } }

		/// <summary>The stand-in device has no network.</summary>
		public static NetworkReachability internetReachability = NetworkReachability.NotReachable;

		/// <summary>Where saved progress and pictures go: $GAME_DATA, else ~/.local/share/kids-game.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_DATA");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "kids-game");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static int loadedLevel { get { return Player.sceneIndex; } }

		public static void LoadLevel(string name)
		{
			Player.LoadScene(Player.SceneIndex(name), name);
		}

		public static void LoadLevel(int index)
		{
			Player.LoadScene(index, "#" + index);
		}

		/// <summary>
		/// Only prints the address in this stub; Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url)
		{
			Player.Print("open url: " + url);
		}

		public static void Quit()
		{
			Player.Print("quit");
			Player.quit = true;
		}
	}

	/// <summary>Integer preferences kept in one plain file, persistentDataPath/prefs.txt, a "key=value" a line.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); } }

		static Dictionary<string, int> Values
		{
			get
			{
				string path = FilePath;
				if (values == null || loadedFrom != path)
				{
					values = new Dictionary<string, int>();
					loadedFrom = path;
					if (File.Exists(path))
					{
						foreach (string line in File.ReadAllLines(path))
						{
							string[] pair = line.Split('=');
							if (pair.Length == 2 && int.TryParse(pair[1], out int value))
								values[pair[0]] = value;
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key)
		{
			return Values.TryGetValue(key, out int value) ? value : 0;
		}

		/// <summary>
		/// This stub rewrites the whole prefs file on every call; Unity keeps changes in memory
		/// until PlayerPrefs.Save or quit.
		/// </summary>
		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in values)
				lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(FilePath, lines);
			Player.Print("prefs: " + key + "=" + value);
		}
	}

	/// <summary>
	/// Has no ReachableViaCarrierDataNetwork, unlike Unity's enum, which has it.
	/// </summary>
	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaLocalAreaNetwork
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
	}

	public class PropertyAttribute : Attribute
	{
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Application.LoadLevel(sceneName);
		}
	}
}

namespace UnityEngine.EventSystems
{
	/// <summary>Placeholder: the scripts import this namespace and use nothing from it.</summary>
	public class EventSystem
	{
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public float fillAmount = 1;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class GraphicRaycaster : Behaviour
	{
		public enum BlockingObjects
		{
			None,
			TwoD,
			ThreeD,
			All
		}

		public BlockingObjects blockingObjects;
	}
}
