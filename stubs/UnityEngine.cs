// Plain stand-in for the Unity engine: only what src/ and example/ call. WWW downloads for real; nothing is drawn.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
namespace UnityEngine {
	public class WWW {
		public string text, error;
		public byte[] texture;
		public float progress = 1;
		public WWW (string url) {
			try {
				texture = new System.Net.WebClient ().DownloadData (url);
				text = System.Text.Encoding.UTF8.GetString (texture);
			} catch (Exception e) {
				error = e.Message;
			}
		}
	}
	public class MonoBehaviour {
		/// <summary>
		/// Runs the whole coroutine at once and ignores what it yields, unlike Unity, which
		/// advances it once per frame.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			while (routine.MoveNext ()) ;
		}
		public void StartCoroutine (string methodName) {
			StartCoroutine ((IEnumerator)GetType ().GetMethod (methodName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke (this, null));
		}
	}
	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }
	public static class Application {
		public static RuntimePlatform platform;
		public static void OpenURL (string url) {
			Debug.Log ("OpenURL " + url);
		}
	}
	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}
	public class GameObject {
		public string name;
		object[] components;
		public GameObject (string name, params object[] components) {
			this.name = name;
			this.components = components;
		}
		public GameObject transform => this;
		/// <summary>
		/// A missing child or component throws here, unlike Unity, which returns null.
		/// </summary>
		public GameObject Find (string name) => components.OfType<GameObject> ().First (child => child.name == name);
		public T GetComponent<T> () => components.OfType<T> ().First ();
	}
	public class CanvasGroup {
		public float alpha;
	}
}
namespace UnityEngine.UI {
	public class Text {
		public string text;
	}
	public class RawImage {
		public byte[] texture;
	}
	public class Button {
		public Events.UnityEvent onClick = new Events.UnityEvent ();
	}
}
namespace UnityEngine.Events {
	public class UnityEvent {
		Action calls;
		public void AddListener (Action call) => calls += call;
		public void RemoveAllListeners () => calls = null;
		public void Invoke () => calls?.Invoke ();
	}
}
