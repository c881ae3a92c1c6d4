// Stand-in of the Unity engine: animator parameters, resources, the camera and sound (each sound is one line on standard output).
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Animator : Component {
		readonly Dictionary<string, int> parameters = new Dictionary<string, int>();
		public void SetInteger(string name, int value){
			parameters[name] = value;
		}
		public int GetInteger(string name){
			int value;
			parameters.TryGetValue(name, out value);
			return value;
		}
	}

	public static class Resources {
		public static Object Load(string path){
			Object asset;
			EngineHost.assets.TryGetValue(path, out asset);
			return asset;
		}
	}

	public class Camera : Component {
		public static Camera main {
			get {
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public void Play(){
			PlayOneShot(clip);
		}
		public void PlayOneShot(AudioClip clip){
			Console.WriteLine("sound: " + clip.name);
		}
	}
}

namespace UnityEngine.UI {
	public class Slider : Component {
		public float maxValue = 1;
		/// <summary>
		/// Unity's Slider clamps value to its range; this stub keeps any number, negatives
		/// included.
		/// </summary>
		public float value;
	}

	public class Text : Component {
		public string text;
	}
}
