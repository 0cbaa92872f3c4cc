// Stand-ins for UnityEngine's cameras, audio, renderers, text, animation and assets, plus the
// Android player's Java bridge. They hold their values; nothing is drawn or heard, and a one-shot
// sound or a Java call prints a line.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// The active camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
				{
					Camera camera = go.GetComponent<Camera>();
					if (go.tag == "MainCamera" && go.activeInHierarchy && camera != null && camera.enabled)
						return camera;
				}
				return null;
			}
		}

		// A screen pixel maps 1:1 to world units beside the camera.
		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray(transform.position + new Vector3(position.x, position.y, 0), transform.forward);
		}

		public Vector3 WorldToScreenPoint (Vector3 position) { return position - transform.position; }
		public Vector3 ScreenToWorldPoint (Vector3 position) { return transform.position + position; }
	}

	public class AudioClip : Object
	{
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake = true, loop;
		public float volume = 1f, pitch = 1f;
		public AudioRolloffMode rolloffMode;
		/// <summary>
		/// Stays true after Play, unlike Unity, where it turns false once a clip that does not loop
		/// has finished.
		/// </summary>
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }
		public void PlayDelayed (float delay) { isPlaying = true; }
		public void Stop () { isPlaying = false; }
		public void PlayOneShot (AudioClip clip) { Engine.Print("PlayOneShot " + (clip == null ? "null" : clip.name)); }
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
	}

	public class Sprite : Object
	{
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		/// <summary>
		/// A plain field here, so materials[i] = x changes the renderer; Unity's materials getter
		/// returns a copy of the array.
		/// </summary>
		public Material[] materials = { new Material() };
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Animation : Behaviour
	{
		public void Play () { }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Canvas : Behaviour
	{
	}

	public class AndroidJavaObject
	{
		protected readonly string className;
		public AndroidJavaObject (string className) { this.className = className; }

		public void Call (string methodName, params object[] args)
		{
			Engine.Print("AndroidJavaObject " + className + ": Call " + methodName);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base(className) { }

		public T CallStatic<T> (string methodName, params object[] args)
		{
			Engine.Print("AndroidJavaClass " + className + ": CallStatic " + methodName);
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className) : default(T);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}
