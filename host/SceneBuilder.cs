// What a Unity scene file would hold, built in code: placeholder objects (no art) standing apart
// on a grid, the game's scripts on them, their public fields filled with objects named after the
// fields, and the pieces every level shares.
using System;
using System.Collections.Generic;
using System.Reflection;
using Spine.Unity;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Host
{
	public class SceneBuilder
	{
		readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
		int slot;

		/// <summary>
		/// A placeholder: sprite, animator and a box and a circle collider, both off until the code
		/// or the scene turns one on. Each object stands on a cell of its own, and no two share an x
		/// or a y (the code tells "still at home" by one coordinate).
		/// </summary>
		public GameObject Make(string name)
		{
			if (named.ContainsKey(name))
				throw new ArgumentException("two objects named " + name);
			GameObject go = new GameObject(name);
			int column = slot % 25, row = slot / 25;
			go.transform.position = new Vector3(column * 3 + row * 0.25f - 36, row * 8 + column * 0.25f - 40, 0);
			slot++;
			go.AddComponent<SpriteRenderer>();
			go.AddComponent<Animator>();
			go.AddComponent<BoxCollider2D>().enabled = false;
			go.AddComponent<CircleCollider2D>().enabled = false;
			named[name] = go;
			return go;
		}

		public GameObject Get(string name)
		{
			return named[name];
		}

		public bool Has(string name)
		{
			return named.ContainsKey(name);
		}

		/// <summary>Puts a script on an object (made if the name is new) and fills its unset public fields.</summary>
		public T Add<T>(string name, string lengths = "") where T : MonoBehaviour, new()
		{
			GameObject go = Has(name) ? Get(name) : Make(name);
			T script = go.AddComponent<T>();
			Fill(script, lengths);
			return script;
		}

		/// <summary>Turns the box collider on: a touch reaches the object, or a dropped item meets it.</summary>
		public GameObject Touchable(GameObject go, string tag = null)
		{
			go.GetComponent<BoxCollider2D>().enabled = true;
			if (tag != null)
				go.tag = tag;
			return go;
		}

		public GameObject Touchable(string name, string tag = null)
		{
			return Touchable(Get(name), tag);
		}

		/// <summary>
		/// Fills each unset public field: objects, components, clips and sprites named after the
		/// field ("field", "field[i]", or "Owner.field" when the name is taken); arrays as long as
		/// "lengths" says ("name:5 other:3"), else one. Fields of the game's own types are linked to
		/// the scene's instance by Link.
		/// </summary>
		public void Fill(MonoBehaviour script, string lengths = "")
		{
			Dictionary<string, int> sizes = new Dictionary<string, int>();
			foreach (string pair in lengths.Split(' ', StringSplitOptions.RemoveEmptyEntries))
				sizes[pair.Split(':')[0]] = int.Parse(pair.Split(':')[1]);
			foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				Type type = field.FieldType;
				object current = field.GetValue(script);
				if (type.IsArray && Fillable(type.GetElementType()) && (current == null || ((Array)current).Length == 0))
				{
					int size = sizes.TryGetValue(field.Name, out int n) ? n : 1;
					Array array = Array.CreateInstance(type.GetElementType(), size);
					for (int i = 0; i < size; i++)
						array.SetValue(Value(type.GetElementType(), field.Name + "[" + i + "]", script), i);
					field.SetValue(script, array);
				}
				else if (Fillable(type) && current == null && !IsGameScript(type))
				{
					field.SetValue(script, Value(type, field.Name, script));
				}
			}
		}

		static bool IsGameScript(Type type)
		{
			return typeof(MonoBehaviour).IsAssignableFrom(type) && type.Assembly != typeof(MonoBehaviour).Assembly;
		}

		static bool Fillable(Type type)
		{
			return type == typeof(GameObject) || type == typeof(AudioClip) || type == typeof(Sprite) || typeof(Component).IsAssignableFrom(type);
		}

		object Value(Type type, string name, MonoBehaviour owner)
		{
			if (type == typeof(AudioClip))
				return new AudioClip(name);
			if (type == typeof(Sprite))
				return new Sprite { name = name };
			GameObject go = Make(Has(name) ? owner.gameObject.name + "." + name : name);
			if (type == typeof(GameObject))
				return go;
			if (type == typeof(Image))
				go.AddComponent<RectTransform>();
			if (type == typeof(Transform))
				return go.transform;
			Component component = (Component)go.GetType().GetMethod("GetComponent").MakeGenericMethod(type).Invoke(go, null);
			return component ?? go.GetType().GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
		}

		/// <summary>Points every script's unset fields of the game's own types at the scene's instance of each.</summary>
		public void Link()
		{
			foreach (MonoBehaviour script in Scripts(typeof(MonoBehaviour)))
			{
				foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					if (IsGameScript(field.FieldType) && field.GetValue(script) == null)
						field.SetValue(script, Scripts(field.FieldType).Find(found => true));
				}
			}
		}

		/// <summary>The scene's components of a type, on active and inactive objects alike.</summary>
		static List<Component> Scripts(Type type)
		{
			List<Component> found = new List<Component>();
			foreach (GameObject go in Player.Objects)
				found.AddRange(go.components.FindAll(type.IsInstanceOfType));
			return found;
		}

		/// <summary>"Main Camera" at z -10, the ad manager and the ad kit's "LoadAdsApp": every scene has them.</summary>
		public void Basics()
		{
			GameObject camera = Make("Main Camera");
			camera.tag = "MainCamera";
			camera.transform.position = new Vector3(0, 0, -10);
			camera.AddComponent<Camera>();
			Add<MyAdsManager>("MyAdsManager");
			GameObject ads = Make("LoadAdsApp");
			ads.AddComponent<LoadRemotePolicy>();
			ads.AddComponent<TestConnect>();
			ads.AddComponent<LoadXmlImage>();
		}

		/// <summary>FullScreen with its quit dialog (YesHome on it), which starts closed.</summary>
		public FullScreen FullScreen(bool banner)
		{
			FullScreen full = Add<FullScreen>("FullScreen");
			full.EnableBanner = banner;
			Touchable(full.DialogQuit).AddComponent<YesHome>();
			full.DialogQuit.SetActive(false);
			return full;
		}

		/// <summary>The promo icon: isFirst on the start screen, else the end-screen slot.</summary>
		public XmlImage PromoIcon(bool isFirst)
		{
			XmlImage icon = Add<XmlImage>("xmlImage");
			icon.isFirst = isFirst;
			icon.myXmlImage = icon.GetComponent<SpriteRenderer>();
			Touchable(icon.gameObject);
			return icon;
		}

		/// <summary>The settings menu: its buttons start on the menu, closed, and open outwards.</summary>
		public Setting Settings()
		{
			Setting setting = Add<Setting>("Setting");
			Touchable(setting.gameObject);
			setting.home.AddComponent<Home>();
			setting.musicOn.AddComponent<OnMusic>();
			setting.musicOff.AddComponent<OffMusic>();
			setting.moreGame.AddComponent<MoreGame>();
			foreach (GameObject button in new[] { setting.home, setting.musicOn, setting.musicOff, setting.moreGame })
				button.transform.position = setting.transform.position;
			setting.musicOn.SetActive(!SoundManager.checkSoundOff);
			setting.musicOff.SetActive(SoundManager.checkSoundOff);
			return setting;
		}

		/// <summary>The judge of levels 4, 7 and 9 on the given body: a Spine skeleton and its mesh.</summary>
		public GiamKhaoLv4 Judge(GameObject body)
		{
			body.AddComponent<MeshRenderer>();
			GiamKhaoLv4 judge = body.AddComponent<GiamKhaoLv4>();
			judge.skeleton = body.AddComponent<SkeletonAnimation>();
			judge.ngoi = "ngoi";
			judge.cambien = "cambien";
			return judge;
		}

		/// <summary>
		/// What every level shares: basics, full screen, sound manager (clips as long as the code
		/// reads), finish panel with its result buttons, check list, settings menu, end promo icon.
		/// Given the level's manager before its fields are filled, it also gives the manager the
		/// guide hand and arrow ("tayhuongdan", "muitenhuongdan", hidden) and, as its soundOn and
		/// soundOff buttons, the menu's musicOn and musicOff. Without a next level (the last one),
		/// the finish panel has the replay and home buttons only.
		/// </summary>
		public void LevelShared(MonoBehaviour manager = null, bool hasNextLevel = true)
		{
			Basics();
			FullScreen(true);
			Add<SoundManager>("SoundManager", "action:14").gameObject.AddComponent<AudioSource>();
			FinishLevel finish = Add<FinishLevel>("FinishLevel", hasNextLevel ? "star:3 button:3" : "star:3 button:2");
			finish.gameObject.AddComponent<AudioSource>().clip = new AudioClip("finishMusic");
			finish.GetComponent<AudioSource>().enabled = false;
			int replay = hasNextLevel ? 1 : 0;
			if (hasNextLevel)
				finish.button[0].AddComponent<NextLevel>();
			finish.button[replay].AddComponent<Replay>();
			finish.button[replay + 1].AddComponent<BackHome>();
			foreach (GameObject star in finish.star)
				star.transform.localScale = Vector3.zero;
			CheckList checkList = Add<CheckList>("CheckList", "stick:6");
			foreach (GameObject stick in checkList.stick)
				stick.SetActive(false);
			checkList.transform.localScale = Vector3.zero;
			Setting setting = Settings();
			PromoIcon(false);
			if (manager == null)
				return;
			Dictionary<string, GameObject> shared = new Dictionary<string, GameObject>
			{
				{ "tayhuongdan", Make("tayhuongdan") }, { "muitenhuongdan", Make("muitenhuongdan") },
				{ "soundOn", setting.musicOn }, { "soundOff", setting.musicOff },
			};
			shared["tayhuongdan"].SetActive(false);
			shared["muitenhuongdan"].SetActive(false);
			foreach (KeyValuePair<string, GameObject> part in shared)
			{
				FieldInfo field = manager.GetType().GetField(part.Key);
				if (field != null && field.FieldType == typeof(GameObject))
					field.SetValue(manager, part.Value);
			}
		}
	}
}
