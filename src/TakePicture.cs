using UnityEngine;
using System.IO;

/// <summary>
/// Grabs the screen for the photo of Level 4 and Level 6 and saves it as a PNG file. Take is the
/// instance in the open scene.
/// </summary>
public class TakePicture : MonoBehaviour {

	public static TakePicture Take;
	private Texture2D picture;

	void Awake()
	{
		Take = this;
	}
	public void CaptureScreen()
	{
		picture = ScreenCapture.CaptureScreenshotAsTexture();
	}
	/// <summary>
	/// Writes the last grabbed picture under persistentDataPath, named by the time it is saved; with
	/// none grabbed yet, it grabs the screen first.
	/// </summary>
	public void save()
	{
		if (picture == null)
			CaptureScreen();
		string path = Path.Combine(Application.persistentDataPath, "Picture" + System.DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".png");
		File.WriteAllBytes(path, picture.EncodeToPNG());
		Debug.Log("picture saved: " + path);
	}
}
