// Stand-in for the Unity engine (UnityEngine): Resources and the assets it loads (TextAsset,
// Texture2D, Sprite, prefab views). Resources.Load reads the files under the Resources folder
// next to the built assemblies (src/Resources), by path without extension: .xml/.txt/.json as
// TextAsset, .png as Texture2D (size from its header), .svg as SVGImporter's SVGAsset, .prefab as a
// GameObject template.
//
// A .prefab file is the stand-in's plain text view of a prefab: one line an object or component,
// two spaces of indent a level.
//   GameObject "name" tag=Player layer=31 active=false     an object (a child when indented)
//   TypeName member=value member="a value"                 a component of the object above
// Values: numbers, true/false, enum names, "x,y[,z]" vectors, "r,g,b,a" colours, and "@a/b", the
// object at that path below the prefab's root (or the component of the member's type on it).
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public static Texture2D whiteTexture { get; } = new Texture2D(4, 4) { name = "white" };

		/// <summary>Width and height from a PNG header; false when the bytes are not a PNG.</summary>
		internal bool ReadSize(byte[] png)
		{
			if (png == null || png.Length < 24 || png[1] != 'P' || png[2] != 'N' || png[3] != 'G') return false;
			width = (png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19];
			height = (png[20] << 24) | (png[21] << 16) | (png[22] << 8) | png[23];
			return true;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Rect textureRect => rect;
		public float pixelsPerUnit { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100f);
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
			=> new Sprite { texture = texture, rect = rect, pixelsPerUnit = pixelsPerUnit, name = texture?.name };
	}

	public static class Resources
	{
		/// <summary>Host may point it elsewhere; the Resources folder beside the assemblies by default.</summary>
		public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		internal static void Reset() { loaded.Clear(); }

		public static T Load<T>(string path) where T : Object
		{
			Object o = Load(path);
			if (typeof(T) == typeof(Sprite) && o is Texture2D tex)
				return Cached(path + "#sprite", () => Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f))) as T;
			return o as T;
		}

		/// <summary>The asset at this path, the same object on every call; null where there is none.</summary>
		public static Object Load(string path)
		{
			if (loaded.TryGetValue(path, out Object known)) return known;
			string dir = Path.Combine(root, Path.GetDirectoryName(path) ?? "");
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").OrderBy(f => f).FirstOrDefault() : null;
			if (file == null) return null;
			string name = Path.GetFileName(path);
			return Cached(path, () =>
			{
				switch (Path.GetExtension(file).ToLowerInvariant())
				{
					case ".png":
						var tex = new Texture2D(0, 0) { name = name };
						tex.ReadSize(File.ReadAllBytes(file));
						return tex;
					case ".prefab": return ReadPrefab(File.ReadAllLines(file), name);
					case ".svg": return new SVGImporter.SVGAsset { name = name };
					default: return new TextAsset(File.ReadAllText(file)) { name = name };
				}
			});
		}

		static Object Cached(string key, Func<Object> make)
		{
			if (!loaded.TryGetValue(key, out Object o)) loaded[key] = o = make();
			return o;
		}

		static GameObject ReadPrefab(string[] lines, string name)
		{
			var stack = new List<GameObject>();
			var links = new List<Action>();
			GameObject root = null;
			bool was = Engine.buildingTemplate;
			Engine.buildingTemplate = true;
			try
			{
				foreach (string raw in lines)
				{
					if (raw.Trim().Length == 0 || raw.TrimStart().StartsWith("#")) continue;
					int depth = (raw.Length - raw.TrimStart().Length) / 2;
					List<string> words = Regex.Matches(raw.Trim(), "(\\S+=)?\"[^\"]*\"|\\S+").Select(m => m.Value).ToList();
					if (words[0] == "GameObject")
					{
						var g = new GameObject(words[1].Trim('"'));
						if (depth > 0) g.transform.SetParent(stack[depth - 1].transform, false);
						else root = g;
						stack.RemoveRange(depth, stack.Count - depth);
						stack.Add(g);
						foreach (string w in words.Skip(2)) Set(g, w, () => root, links);
						continue;
					}
					GameObject owner = stack[depth - 1];
					Type t = FindType(words[0]);
					Component c = owner.GetComponent(t) ?? owner.AddComponent(t);
					if (t == typeof(RectTransform)) c = owner.transform;
					foreach (string w in words.Skip(1)) Set(c, w, () => root, links);
				}
			}
			finally { Engine.buildingTemplate = was; }
			foreach (Action link in links) link();
			root.name = name;
			return root;
		}

		static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name) ?? a.GetType("UnityEngine." + name) ?? a.GetType("UnityEngine.UI." + name);
				if (t != null) return t;
			}
			throw new InvalidDataException("prefab view: no component type " + name);
		}

		static void Set(object target, string word, Func<GameObject> root, List<Action> links)
		{
			int eq = word.IndexOf('=');
			string member = word.Substring(0, eq), value = word.Substring(eq + 1).Trim('"');
			Type type = target.GetType();
			FieldInfo f = type.GetField(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			PropertyInfo p = f == null ? type.GetProperty(member) : null;
			if (f == null && p == null)
			{
				if (target is GameObject g && member != "active") { Set(g.transform, word, root, links); return; }
				if (member != "active") throw new InvalidDataException("prefab view: no member " + member + " on " + type.Name);
				((GameObject)target).active = bool.Parse(value);
				return;
			}
			Type mt = f?.FieldType ?? p.PropertyType;
			Action<object> assign = v => { if (f != null) f.SetValue(target, v); else p.SetValue(target, v); };
			if (value.StartsWith("@"))
			{
				links.Add(() =>
				{
					Transform at = value.Length == 1 ? root().transform : root().transform.Find(value.Substring(1));
					assign(mt == typeof(GameObject) ? at.gameObject : mt == typeof(Transform) ? at : (object)at.gameObject.GetComponent(mt));
				});
				return;
			}
			assign(Parse(value, mt));
		}

		static object Parse(string value, Type t)
		{
			float[] n() => value.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
			if (t == typeof(string)) return value;
			if (t.IsEnum) return Enum.Parse(t, value);
			if (t == typeof(Vector2)) { var v = n(); return new Vector2(v[0], v[1]); }
			if (t == typeof(Vector3)) { var v = n(); return new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0); }
			if (t == typeof(Color)) { var v = n(); return new Color(v[0], v[1], v[2], v.Length > 3 ? v[3] : 1); }
			return Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
		}
	}
}
