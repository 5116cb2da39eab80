// Stand-in for Unity's built-in components: colliders, particles, audio and an orthographic camera.
// Nothing is drawn or heard; each keeps the state that the game and the host read.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class ParticleSystem : Component
	{
		public Color startColor;
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool played;

		public void Play ()
		{
			played = true;
		}
	}

	// An orthographic camera on a 960 x 640 screen showing 3.2 units above and below its centre.
	public class Camera : Behaviour
	{
		public float orthographicSize = 3.2f;
		public int pixelWidth = 960, pixelHeight = 640;

		public static Camera main {
			get {
				GameObject camera = GameObject.Find ("Main Camera");
				return camera == null ? null : camera.GetComponent<Camera> ();
			}
		}

		private float PixelsPerUnit { get { return pixelHeight / (2 * orthographicSize); } }

		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3 (c.x + (p.x - pixelWidth / 2f) / PixelsPerUnit, c.y + (p.y - pixelHeight / 2f) / PixelsPerUnit, p.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3 ((p.x - c.x) * PixelsPerUnit + pixelWidth / 2f, (p.y - c.y) * PixelsPerUnit + pixelHeight / 2f, p.z);
		}
	}
}
