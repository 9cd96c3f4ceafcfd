// Stand-in for the rest of the Unity engine that the scripts call: colliders, sound, particles,
// textures and Resources, input, logging, random numbers and time. A sound, a change of a particle
// emitter and Application.Quit each print one line, since nothing is played or drawn.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
	}

	public class AudioClip : Object {
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
			PlayClipAtPoint(clip, Vector3.zero);
		}

		public void Stop() { isPlaying = false; }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			Console.WriteLine("audio: " + clip.name);
		}
	}

	public class ParticleEmitter : Component {
		bool emitting;

		public bool emit {
			get { return emitting; }
			set {
				if (value != emitting) Console.WriteLine("particles " + name + ": " + (value ? "on" : "off"));
				emitting = value;
			}
		}

		// No particle is drawn here, so none is left to clear.
		public void ClearParticles() {
		}
	}

	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public static class Resources {
		// The file under Resources/ beside the program with that path and any extension, as a texture named
		// by its path; null where there is none.
		public static Object Load(string path) {
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			bool found = Directory.Exists(dir) && Directory.EnumerateFiles(dir, Path.GetFileName(path) + ".*").Any();
			return found ? new Texture2D { name = path } : null;
		}
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == Engine.key; }
	}

	public static class Application {
		internal static bool quitRequested;

		public static void Quit() {
			quitRequested = true;
			Console.WriteLine("quit");
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message, Object context) { Console.WriteLine("warning: " + message); }
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Time {
		public static float deltaTime { get { return Engine.FrameTime; } }
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) { }
	}
}
