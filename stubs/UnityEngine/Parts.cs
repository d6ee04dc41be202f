// Stand-in for the Unity engine's cameras, renderers, GUI elements, audio and colliders: plain
// holders of the values the game's scripts set. Nothing is drawn and no sound is made.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		// The active camera tagged MainCamera.
		public static Camera main
		{
			get
			{
				GameObject found = Host.scene.Find(g => g.tag == "MainCamera" && g.activeInHierarchy && g.camera != null);
				return found == null ? null : found.camera;
			}
		}

		public static Camera mainCamera { get { return main; } }

		// A plain projection: the camera's x and y are the screen centre, and orthographicSize is half
		// the screen height in world units; z is the distance ahead of the camera.
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float pixels = Screen.height / (2 * orthographicSize);
			return new Vector3(Screen.width / 2f + (p.x - c.x) * pixels, Screen.height / 2f + (p.y - c.y) * pixels, p.z - c.z);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object
	{
		public Shader shader = Shader.Find("Unlit/Texture");
		public Vector2 mainTextureOffset;

		public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	// Plays until stopped: the placeholders have no clip, so no length.
	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	// A box of size x scale around the object's position; Host.cs sends the trigger messages.
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}
}
