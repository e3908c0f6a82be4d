// Stand-in for Unity's data holders (nothing is drawn or heard): sprites, materials, text assets,
// text meshes, renderers, particle systems, audio sources, the clipboard's TextEditor, and WWW.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object { }
	public class Material : Object { }

	public class TextAsset : Object
	{
		public string text = string.Empty;
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class Renderer : Component { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
		public Color color = Color.white;
	}

	public enum ParticleSystemSimulationSpace { World }

	public class ParticleSystem : Component
	{
		public struct Particle
		{
			public Vector3 position;
			public float lifetime;
			public float startLifetime;
			public uint randomSeed;
		}

		Particle[] alive = new Particle[0];
		public Color startColor = Color.white;
		public float startLifetime = 1;
		public ParticleSystemSimulationSpace simulationSpace;

		/// <summary>
		/// Play emits nothing here, so the only particles are those set through SetParticles;
		/// Unity's Play starts emitting.
		/// </summary>
		public void Play() { }
		public void Stop() { }
		public void Clear() { alive = new Particle[0]; }

		public int GetParticles(Particle[] into)
		{
			int n = Math.Min(into.Length, alive.Length);
			Array.Copy(alive, into, n);
			return n;
		}

		public void SetParticles(Particle[] from, int count)
		{
			alive = new Particle[count];
			Array.Copy(from, alive, count);
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool loop;
		public bool isPlaying;
		public void Play() { isPlaying = true; Engine.Print("sound: " + name); }
		public void Pause() { isPlaying = false; }
	}

	public class GUIContent
	{
		public string text;
		public GUIContent(string text) { this.text = text; }
	}

	// The clipboard: Copy puts the content's text where the host shows it.
	public class TextEditor
	{
		public static string clipboard = string.Empty;
		public GUIContent content = new GUIContent(string.Empty);
		public void SelectAll() { }
		public void Copy() { clipboard = content.text; }
	}

	public class WWW
	{
		int askedAtFrame;
		string answer;
		public string error { get; private set; }
		readonly string url;

		public WWW(string url)
		{
			this.url = url;
			askedAtFrame = Engine.frameCount;
		}

		public bool isDone
		{
			get
			{
				// No network here: the answer is fetched once from ServerStandIns at the first
				// check after the asking frame, while Unity's WWW downloads the URL.
				if (Engine.frameCount <= askedAtFrame) return false;
				if (answer == null && error == null)
				{
					string e;
					answer = ServerStandIns.Answer(url, out e) ?? string.Empty;
					error = e;
				}
				return true;
			}
		}

		public string text { get { return isDone ? answer : string.Empty; } }

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s).Replace("%20", "+"); }
	}
}

namespace UnityEngine.UI
{
	// The namespace of Unity's own UI, which one script names but does not use.
	static class Namespace { }
}
