// Stand-in for the Unity engine, not Unity: plain components for the game's scripts. Sprites and
// clips carry only a name, a Collider2D is a circle, an Animator only changes state on triggers,
// and an AudioSource plays nothing but writes what it would play to standard output.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Collider2D : Component
	{
		public float radius = 0.5f;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;

		public void Play()
		{
			Write("play", clip);
		}

		public void PlayOneShot(AudioClip clip)
		{
			Write("oneshot", clip);
		}

		public void Stop()
		{
			Write("stop", clip);
		}

		void Write(string what, AudioClip sound)
		{
			Console.WriteLine("sound: {0} {1} volume {2} pitch {3}", what, sound == null ? "none" : sound.name, volume, pitch);
		}
	}

	public struct AnimatorStateInfo
	{
		public int nameHash;
	}

	public class Animator : Component
	{
		public float speed = 1;
		/// <summary>The full name of the current state, such as "Base Layer.walk".</summary>
		public string state = "";
		/// <summary>Per state, the message that entering it sends, as a clip's animation event.</summary>
		public Dictionary<string, string> events = new Dictionary<string, string>();
		string trigger;

		public void SetTrigger(string name)
		{
			trigger = name;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			return new AnimatorStateInfo { nameHash = StringToHash(state) };
		}

		public static int StringToHash(string name)
		{
			int hash = 17;
			foreach (char c in name)
				hash = hash * 31 + c;
			return hash;
		}

		/// <summary>
		/// The engine's animation step: a set trigger enters its state.
		/// </summary>
		internal void Advance()
		{
			if (trigger == null)
				return;
			state = "Base Layer." + trigger;
			trigger = null;
			string message;
			if (events.TryGetValue(state, out message))
				gameObject.Send(message, null);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Button : Component
	{
		public bool interactable = true;
		/// <summary>What a press calls, as the button's On Click list in the editor.</summary>
		public Action onClick;

		public Image image
		{
			get { return GetComponent<Image>(); }
		}
	}
}
