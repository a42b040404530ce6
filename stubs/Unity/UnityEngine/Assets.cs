// Stand-in for the Unity engine: assets (Texture, Texture2D, Material, Shader, TextAsset, AssetBundle), Resources, WWW and WWWForm.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width;
		public int height;
		public TextureWrapMode wrapMode;
	}

	public class Texture2D : Texture
	{
		// The encoded image as given to LoadImage (nothing is decoded: there is no renderer).
		internal byte[] data;
		public TextureFormat format = TextureFormat.RGBA32;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height)
		{
			this.format = format;
		}

		// Keeps the bytes and reads the size from a PNG or JPEG header; false (size unchanged) for other data.
		public bool LoadImage(byte[] bytes)
		{
			if (bytes == null)
				return false;
			if (bytes.Length >= 24 && bytes[0] == 0x89 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G')
			{
				width = BigEndian(bytes, 16, 4);
				height = BigEndian(bytes, 20, 4);
			}
			else if (bytes.Length >= 4 && bytes[0] == 0xFF && bytes[1] == 0xD8)
			{
				// JPEG: walk the segments to the first start-of-frame marker.
				int i = 2;
				while (i + 9 < bytes.Length && bytes[i] == 0xFF)
				{
					int marker = bytes[i + 1];
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
					{
						height = BigEndian(bytes, i + 5, 2);
						width = BigEndian(bytes, i + 7, 2);
						break;
					}
					i += 2 + BigEndian(bytes, i + 2, 2);
				}
				if (i + 9 >= bytes.Length || bytes[i] != 0xFF)
					return false;
			}
			else
				return false;
			data = bytes;
			format = TextureFormat.RGBA32;
			return true;
		}

		static int BigEndian(byte[] b, int offset, int count)
		{
			int v = 0;
			for (int i = 0; i < count; i++)
				v = (v << 8) | b[offset + i];
			return v;
		}
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		// There are no shader files: every name gives its own (cached) Shader object.
		public static Shader Find(string name)
		{
			Shader s;
			if (!shaders.TryGetValue(name, out s))
			{
				s = new Shader();
				s.name = name;
				shaders[name] = s;
			}
			return s;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Shader shader;
		public Vector2 mainTextureOffset;

		public Material(Shader shader)
		{
			this.shader = shader;
			name = shader == null ? "" : shader.name;
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public void SetTexture(string name, Texture value)
		{
			textures[name] = value;
		}

		public Texture GetTexture(string name)
		{
			Texture t;
			return textures.TryGetValue(name, out t) ? t : null;
		}
	}

	public class TextAsset : Object
	{
		readonly byte[] data;

		public TextAsset(string text)
		{
			data = Encoding.UTF8.GetBytes(text ?? "");
		}

		public TextAsset(byte[] bytes)
		{
			data = bytes ?? new byte[0];
		}

		public byte[] bytes
		{
			get { return data; }
		}

		public string text
		{
			get
			{
				int bom = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(data, bom, data.Length - bom);
			}
		}

		public override string ToString()
		{
			return text;
		}
	}

	public class AssetBundle : Object
	{
		public void Unload(bool unloadAllLoadedObjects)
		{
			objDestroyed = true;
		}
	}

	// Loads assets from a folder of files (RootPath) in place of the built-in resources:
	//  - TextAsset: <root>/<path> with .txt, .bytes, .json, .xml, .lua or as given; null when missing (callers check for null, as in Unity).
	//  - Texture / Texture2D: <root>/<path> with .png, .jpg or as given; null when missing (the blank-background cache expects null on failure).
	//  - GameObject, or a component type such as a UI atlas: there are no prefabs, so a placeholder is made: a GameObject
	//    named after the path that is not in the scene (it never runs Awake/Update, Instantiate gives live copies),
	//    with the component added when a component type was asked for.
	//  - Load(path) without a type: a texture or text file if there is one, otherwise the GameObject placeholder.
	// Loaded assets are cached per path and type, so repeated loads give the same object, as in Unity.
	public static class Resources
	{
		public static string RootPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

		static readonly string[] textExtensions = { ".txt", ".bytes", ".json", ".xml", ".lua", "" };
		static readonly string[] imageExtensions = { ".png", ".jpg", "" };
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = RootPath + "|" + path + "|" + systemTypeInstance.FullName;
			Object found;
			if (cache.TryGetValue(key, out found) && found != null)
				return found;
			found = Find(path, systemTypeInstance);
			if (found != null)
				cache[key] = found;
			return found;
		}

		static Object Find(string path, Type type)
		{
			if (type == typeof(Object) || typeof(Texture).IsAssignableFrom(type))
			{
				string file = FindFile(path, imageExtensions, true);
				if (file != null)
				{
					Texture2D tex = new Texture2D(0, 0);
					tex.LoadImage(File.ReadAllBytes(file));
					tex.name = Path.GetFileNameWithoutExtension(path);
					return tex;
				}
				if (type != typeof(Object))
					return null;
			}
			if (type == typeof(Object) || type == typeof(TextAsset))
			{
				string file = FindFile(path, textExtensions, false);
				if (file != null)
				{
					TextAsset text = new TextAsset(File.ReadAllBytes(file));
					text.name = Path.GetFileNameWithoutExtension(path);
					return text;
				}
				if (type != typeof(Object))
					return null;
			}
			if (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				GameObject placeholder = new GameObject(Path.GetFileName(path));
				placeholder.inert = true;
				if (type == typeof(Object) || type == typeof(GameObject))
					return placeholder;
				return type == typeof(Transform) ? placeholder.transform : placeholder.AddComponent(type);
			}
			return null;
		}

		static string FindFile(string path, string[] extensions, bool images)
		{
			string basePath = Path.Combine(RootPath, path);
			foreach (string ext in extensions)
			{
				string file = basePath + ext;
				if (ext == "")
				{
					string given = Path.GetExtension(path).ToLowerInvariant();
					bool isImage = given == ".png" || given == ".jpg";
					if (given == "" || isImage != images)
						continue;
				}
				if (File.Exists(file))
					return file;
			}
			return null;
		}

		public static void UnloadAsset(Object assetToUnload)
		{
			foreach (var pair in new List<KeyValuePair<string, Object>>(cache))
			{
				if (ReferenceEquals(pair.Value, assetToUnload))
					cache.Remove(pair.Key);
			}
		}
	}

	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString());
		}

		// The fields url-encoded (application/x-www-form-urlencoded).
		public byte[] data
		{
			get
			{
				var sb = new StringBuilder();
				foreach (var f in fields)
				{
					if (sb.Length > 0)
						sb.Append('&');
					sb.Append(Uri.EscapeDataString(f.Key)).Append('=').Append(Uri.EscapeDataString(f.Value));
				}
				return Encoding.UTF8.GetBytes(sb.ToString());
			}
		}
	}

	// Downloads a URL: http(s) in the background through HttpClient (a coroutine yielding it waits until isDone);
	// file:// URLs and plain paths are read at once.
	public class WWW
	{
		static readonly HttpClient http = new HttpClient();
		volatile bool done;
		byte[] data;
		string err;

		public readonly string url;

		public WWW(string url) : this(url, (WWWForm)null)
		{
		}

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				Task.Run(() => Download(form));
				return;
			}
			string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? Uri.UnescapeDataString(url.Substring(7)) : url;
			try
			{
				data = File.ReadAllBytes(path);
			}
			catch (Exception e)
			{
				err = e.Message;
			}
			done = true;
		}

		async Task Download(WWWForm form)
		{
			try
			{
				HttpResponseMessage response;
				if (form == null)
					response = await http.GetAsync(url);
				else
				{
					var content = new ByteArrayContent(form.data);
					content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
					response = await http.PostAsync(url, content);
				}
				data = await response.Content.ReadAsByteArrayAsync();
				if (!response.IsSuccessStatusCode)
					err = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				err = e.Message;
			}
			done = true;
		}

		public bool isDone
		{
			get { return done; }
		}

		public float progress
		{
			get { return done ? 1f : 0f; }
		}

		// Null on success.
		public string error
		{
			get { return done ? err : null; }
		}

		public byte[] bytes
		{
			get { return done && data != null ? data : new byte[0]; }
		}

		public string text
		{
			get { return new TextAsset(bytes).text; }
		}

		public Texture2D texture
		{
			get
			{
				Texture2D tex = new Texture2D(2, 2);
				tex.LoadImage(bytes);
				return tex;
			}
		}

		// There are no asset bundles.
		public AssetBundle assetBundle
		{
			get { return null; }
		}
	}
}
