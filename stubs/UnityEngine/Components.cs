// Stand-in for the Unity engine's built-in components and assets: renderers, 2D colliders and
// rigidbody, Animator, AudioSource/AudioClip/AudioListener, Camera, Sprite, Texture2D and
// ScreenCapture. They keep the values set on them; there is no renderer, so nothing is drawn.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using StandIn;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = new Color(1, 1, 1, 1);
		public int sortingOrder;
		public Sprite sprite;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Collider2D : Behaviour
	{
		/// <summary>Does the collider, on its object as placed and scaled now, cover the point?</summary>
		internal virtual bool Contains(float x, float y)
		{
			return false;
		}

		/// <summary>The collider's bounds as a box: centre x, y and half extents.</summary>
		internal virtual void Bounds(out float x, out float y, out float halfWidth, out float halfHeight)
		{
			x = transform.position.x;
			y = transform.position.y;
			halfWidth = halfHeight = 0;
		}

		internal bool Overlaps(Collider2D other)
		{
			Bounds(out float ax, out float ay, out float aw, out float ah);
			other.Bounds(out float bx, out float by, out float bw, out float bh);
			if (this is CircleCollider2D && other is CircleCollider2D)
				return (ax - bx) * (ax - bx) + (ay - by) * (ay - by) <= (aw + bw) * (aw + bw);
			return System.Math.Abs(ax - bx) <= aw + bw && System.Math.Abs(ay - by) <= ah + bh;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal override void Bounds(out float x, out float y, out float halfWidth, out float halfHeight)
		{
			x = transform.position.x;
			y = transform.position.y;
			halfWidth = System.Math.Abs(size.x * transform.localScale.x) / 2;
			halfHeight = System.Math.Abs(size.y * transform.localScale.y) / 2;
		}

		internal override bool Contains(float x, float y)
		{
			Bounds(out float cx, out float cy, out float w, out float h);
			return System.Math.Abs(x - cx) <= w && System.Math.Abs(y - cy) <= h;
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal override void Bounds(out float x, out float y, out float halfWidth, out float halfHeight)
		{
			x = transform.position.x;
			y = transform.position.y;
			halfWidth = halfHeight = radius * System.Math.Max(System.Math.Abs(transform.localScale.x), System.Math.Abs(transform.localScale.y));
		}

		internal override bool Contains(float x, float y)
		{
			Bounds(out float cx, out float cy, out float r, out float unused);
			return (x - cx) * (x - cx) + (y - cy) * (y - cy) <= r * r;
		}
	}

	public class Rigidbody2D : Component
	{
		public float gravityScale = 1;
	}

	public class Animator : Behaviour
	{
		internal readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed = 1;

		public void SetInteger(string name, int value)
		{
			parameters[name] = value;
		}

		public void SetBool(string name, bool value)
		{
			parameters[name] = value;
		}

		public void SetTrigger(string name)
		{
			parameters[name] = true;
		}
	}

	public class Sprite : Object
	{
	}

	/// <summary>A sound asset; the scene names it after the field that holds it.</summary>
	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	/// <summary>Plays by printing the clip's name, only while the listener is audible.</summary>
	public class AudioSource : Behaviour
	{
		/// <summary>The clip the source plays when it comes on (play on awake).</summary>
		public AudioClip clip;

		public void PlayOneShot(AudioClip clip)
		{
			if (enabled && gameObject.activeSelf)
				Play(clip);
		}

		internal static void Play(AudioClip clip)
		{
			if (clip != null && AudioListener.volume > 0 && !AudioListener.pause)
				Player.Print("sound: " + clip.name);
		}

		internal void PlayOnAwake()
		{
			if (enabled && gameObject.activeInHierarchy)
				Play(clip);
		}

		internal override void OnEnabledChanged()
		{
			if (enabled && gameObject.awoken)
				PlayOnAwake();
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public class Camera : Behaviour
	{
		public float aspect = 5f / 3f;

		/// <summary>The enabled camera on an active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (Object found in Player.FindAll(typeof(Camera)))
				{
					Camera camera = (Camera)found;
					if (camera.enabled && camera.tag == "MainCamera")
						return camera;
				}
				return null;
			}
		}

		/// <summary>Screen and world share units here; z is the distance in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return new Vector3(position.x, position.y, transform.position.z + position.z);
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public class Texture2D : Object
	{
		public readonly int width;
		public readonly int height;
		internal readonly Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		/// <summary>The texture as a PNG file: 8-bit RGBA, rows top first, zlib-compressed.</summary>
		public byte[] EncodeToPNG()
		{
			MemoryStream raw = new MemoryStream();
			for (int row = height - 1; row >= 0; row--)
			{
				raw.WriteByte(0);
				for (int column = 0; column < width; column++)
				{
					Color c = pixels[row * width + column];
					foreach (float channel in new[] { c.r, c.g, c.b, c.a })
						raw.WriteByte((byte)(Mathf.Lerp(0, 1, channel) * 255 + 0.5f));
				}
			}
			MemoryStream packed = new MemoryStream();
			using (ZLibStream zlib = new ZLibStream(packed, CompressionLevel.Optimal, true))
				raw.WriteTo(zlib);
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			MemoryStream header = new MemoryStream();
			WriteInt(header, (uint)width);
			WriteInt(header, (uint)height);
			header.Write(new byte[] { 8, 6, 0, 0, 0 });
			WriteChunk(png, "IHDR", header.ToArray());
			WriteChunk(png, "IDAT", packed.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void WriteChunk(MemoryStream png, string type, byte[] data)
		{
			WriteInt(png, (uint)data.Length);
			byte[] typed = new byte[4 + data.Length];
			for (int i = 0; i < 4; i++)
				typed[i] = (byte)type[i];
			data.CopyTo(typed, 4);
			png.Write(typed);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in typed)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			WriteInt(png, crc ^ 0xFFFFFFFF);
		}

		static void WriteInt(MemoryStream stream, uint value)
		{
			stream.Write(new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value });
		}
	}

	public static class ScreenCapture
	{
		/// <summary>The screen as it is now; nothing is rendered here, so it is the black clear colour.</summary>
		public static Texture2D CaptureScreenshotAsTexture()
		{
			Texture2D texture = new Texture2D(Screen.width, Screen.height);
			for (int i = 0; i < texture.pixels.Length; i++)
				texture.pixels[i] = new Color(0, 0, 0, 1);
			return texture;
		}
	}
}
