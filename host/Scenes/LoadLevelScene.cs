// The loading screen: Loadings reads the ad policy on "LoadAdsApp", runs the "ImageLoad"
// animation, shows an interstitial and opens the level select or the next level with its music.
using UnityEngine;

namespace Host
{
	public static class LoadLevelScene
	{
		public static void Build()
		{
			SceneBuilder scene = new SceneBuilder();
			scene.Basics();
			scene.Make("ImageLoad");
			scene.Make("Canvas");
			Loadings loadings = scene.Add<Loadings>("Loadings", "bgSound:3");
			foreach (GameObject music in loadings.bgSound)
			{
				music.AddComponent<AudioSource>().clip = new AudioClip(music.name);
				music.SetActive(false);
			}
			scene.Link();
		}
	}
}
