// The host example's start: opens build index 0, or the scene named as the first argument, then
// runs the commands typed on stdin, one a line, until EOF or quit.
using System;
using StandIn;

namespace Host
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			Scenes.Register();
			Player.Reset(Environment.TickCount);
			int first = args.Length > 0 ? Player.SceneIndex(args[0]) : 0;
			if (first < 0)
			{
				Console.Error.WriteLine("no scene named " + args[0] + "; the scenes: " + string.Join(", ", Scenes.Names()));
				return 1;
			}
			Player.Open(first);
			Player.Frame();
			string line;
			while (!Player.Quit && (line = Console.ReadLine()) != null)
				Commands.Execute(line);
			return 0;
		}
	}
}
