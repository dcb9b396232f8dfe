// The boot scene (build index 0): PolycyStart turns sound on and opens "Start".
using UnityEngine;

namespace Host
{
	public static class BootScene
	{
		public static void Build()
		{
			SceneBuilder scene = new SceneBuilder();
			scene.Basics();
			scene.Add<PolycyStart>("PolycyStart").gameObject.AddComponent<AudioSource>();
			scene.Link();
		}
	}
}
