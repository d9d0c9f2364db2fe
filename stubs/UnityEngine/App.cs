// Stand-in for the Unity engine: application, time, prefs, resources, audio, particles and web requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName = "";
		// what a browser would have been asked to open or run, oldest first
		public static List<string> opened = new List<string>();

		// takes effect at the end of the frame
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		public static void OpenURL(string url)
		{
			opened.Add(url);
			Console.WriteLine("[browser] open " + url);
		}

		public static void ExternalEval(string script)
		{
			opened.Add(script);
			Console.WriteLine("[browser] run " + script);
		}
	}

	public static class Time
	{
		public static float time, deltaTime;
		public static float timeScale = 1;
		public static int frameCount;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// kept in the file that PLAYERPREFS_FILE names (playerprefs.txt in the working folder by default), written on every set
	public static class PlayerPrefs
	{
		static string file { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }

		public static Dictionary<string, string> All()
		{
			Dictionary<string, string> all = new Dictionary<string, string>();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
				{
					int eq = line.IndexOf('=');
					if (eq > 0) all[line.Substring(0, eq)] = line.Substring(eq + 1);
				}
			return all;
		}

		static void Set(string key, string value)
		{
			Dictionary<string, string> all = All();
			all[key] = value;
			File.WriteAllLines(file, all.Select(p => p.Key + "=" + p.Value));
		}

		public static bool HasKey(string key) { return All().ContainsKey(key); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }

		public static int GetInt(string key)
		{
			string value;
			int number;
			return All().TryGetValue(key, out value) && int.TryParse(value, out number) ? number : 0;
		}
	}

	// loads what the build copies from src/Resources
	public static class Resources
	{
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			string found = Directory.Exists(folder) ? Directory.GetFiles(folder, path + ".*").FirstOrDefault() : null;
			return found == null ? null : new Texture2D(path, File.ReadAllBytes(found));
		}
	}

	public class AudioClip : Object
	{
		public float length;
		public bool isReadyToPlay = true;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	// holds what it is asked to play and plays nothing
	public class AudioSource : Component
	{
		public AudioClip clip;
		float until = -1;
		public bool isPlaying { get { return Time.time < until; } }

		public void Play() { PlayOneShot(clip); }

		public void PlayOneShot(AudioClip sound)
		{
			if (sound == null) return;
			until = Time.time + sound.length;
			Console.WriteLine("[audio] " + name + " plays " + sound.name);
		}
	}

	public class ParticleEmitter : Component
	{
		public float minEmission, maxEmission, emitterVelocityScale;
		public bool emit;
	}

	public class WWWForm
	{
		internal Dictionary<string, string> fields = new Dictionary<string, string>();
		public void AddField(string fieldName, string value) { fields[fieldName] = value; }
	}

	// a real request, made when it is created. WWW_HOSTS ("host=folder-or-address;...") sends a host to a folder or a loopback address on this machine
	public class WWW
	{
		public string error;
		byte[] bytes = new byte[0];
		string url;

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			Uri uri = new Uri(url);
			string target = Target(uri.Host);
			try
			{
				if (target != null && Directory.Exists(target))
				{
					string file = Path.Combine(target, uri.AbsolutePath.TrimStart('/'));
					if (File.Exists(file)) bytes = File.ReadAllBytes(file);
					else error = "404 Not Found";
					return;
				}
				if (target != null) uri = new Uri("http://" + target + uri.PathAndQuery);
				using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
				{
					HttpResponseMessage answer = form == null ? client.GetAsync(uri).Result
						: client.PostAsync(uri, new FormUrlEncodedContent(form.fields)).Result;
					bytes = answer.Content.ReadAsByteArrayAsync().Result;
					if (!answer.IsSuccessStatusCode) error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = (e.InnerException ?? e).Message;
			}
		}

		static string Target(string host)
		{
			string map = Environment.GetEnvironmentVariable("WWW_HOSTS") ?? "";
			foreach (string entry in map.Split(';'))
			{
				int eq = entry.IndexOf('=');
				if (eq > 0 && entry.Substring(0, eq).Trim() == host) return entry.Substring(eq + 1).Trim();
			}
			return null;
		}

		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public string data { get { return text; } }
		public Texture2D texture { get { return new Texture2D(url, bytes); } }
	}
}
