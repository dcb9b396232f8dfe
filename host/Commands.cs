// The typed commands: tap, drag, wait, key escape, look, quit. Each runs frames of game time
// through the stand-in player and prints what happened to the pointer.
using System;
using System.Collections.Generic;
using System.Globalization;
using StandIn;
using UnityEngine;

namespace Host
{
	public static class Commands
	{
		const string Usage = "commands: tap NAME | drag NAME TARGET [SECONDS] | wait SECONDS | key escape | look | quit";

		public static void Execute(string line)
		{
			// Splitting on spaces and tabs with empties removed means runs of blanks never produce
			// empty words, and a blank line does nothing.
			string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				return;
			switch (words[0])
			{
			case "tap":
				if (words.Length == 2)
				{
					Tap(words[1]);
					return;
				}
				break;
			case "drag":
				// `&&` binds tighter than `||`, so three words always pass, while four words need
				// a time that parses as non-negative; three words give 0, which Drag raises to
				// 0.1.
				if (words.Length == 3 || words.Length == 4 && Seconds(words[3]) >= 0)
				{
					Drag(words[1], words[2], words.Length == 4 ? Seconds(words[3]) : 0);
					return;
				}
				break;
			case "wait":
				if (words.Length == 2 && Seconds(words[1]) >= 0)
				{
					Player.Run(Seconds(words[1]));
					return;
				}
				break;
			case "key":
				if (words.Length == 2 && words[1] == "escape")
				{
					Player.KeyDown(KeyCode.Escape);
					Player.Frame();
					return;
				}
				break;
			case "look":
				Player.Print("can touch: " + string.Join(", ", Touchable()));
				return;
			case "quit":
				Player.quit = true;
				return;
			}
			// A wrong argument count or an unknown verb falls out of the switch to here.
			Player.Print(Usage);
		}

		static float Seconds(string word)
		{
			// Returns -1 for unparseable text, so callers reject it together with typed negatives;
			// the invariant culture makes "0.5" parse with a dot on any locale.
			return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : -1;
		}

		/// <summary>The active objects with an enabled collider, by name.</summary>
		public static List<string> Touchable()
		{
			List<string> names = new List<string>();
			foreach (GameObject go in Player.Objects)
			{
				// The `?.` with `== true` counts a missing collider as off; either enabled
				// collider is enough.
				if (go.activeSelf && (go.GetComponent<BoxCollider2D>()?.enabled == true || go.GetComponent<CircleCollider2D>()?.enabled == true))
					names.Add(go.name);
			}
			return names;
		}

		static GameObject Named(string name)
		{
			GameObject found = GameObject.Find(name);
			// Callers must check for null, since the message is the only report.
			if (found == null)
				Player.Print(name + " is not on screen");
			return found;
		}

		static GameObject Press(GameObject target)
		{
			Player.Press(target.transform.position.x, target.transform.position.y);
			// The hit test runs at the same point before the frame advances, so it reports
			// whatever is topmost there, which may be another object or nothing.
			GameObject hit = Player.HitTest(target.transform.position.x, target.transform.position.y);
			Player.Frame();
			if (ReferenceEquals(hit, null))
				Player.Print("touch at " + target.name + " hits nothing");
			else if (!ReferenceEquals(hit, target))
				Player.Print("touch at " + target.name + " reaches " + hit.name);
			return hit;
		}

		public static void Tap(string name)
		{
			GameObject target = Named(name);
			if (target == null)
				return;
			Press(target);
			Player.Release();
			Player.Frame();
		}

		/// <summary>Presses on the item, moves the pointer onto the target, holds there, releases.</summary>
		public static void Drag(string name, string targetName, float seconds)
		{
			GameObject item = Named(name);
			// Both names are looked up before returning, so each missing one gets its own message.
			GameObject target = Named(targetName);
			if (item == null || target == null)
				return;
			Press(item);
			Player.MovePointer(target.transform.position.x, target.transform.position.y);
			// Holds at least 0.1 seconds, so a drag given 0 still runs frames over the target
			// before release.
			Player.Run(Math.Max(seconds, 0.1f));
			Player.Release();
			Player.Frame();
		}
	}
}
