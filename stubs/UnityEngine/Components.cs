// Stand-in for the game engine: the components the scripts use. Nothing is drawn and no sound is played.
namespace UnityEngine
{
	public class GUIText : Component
	{
		public string text = "";
		public Color color = Color.white;

		// The text's screen rectangle: centred on its viewport position, 10 by 20 pixels a character.
		public bool HitTest(Vector3 screenPoint) =>
			Math.Abs(screenPoint.x - transform.position.x * Screen.width) <= text.Length * 5 &&
			Math.Abs(screenPoint.y - transform.position.y * Screen.height) <= 10;
	}

	public class GUITexture : Component
	{
		public Color color = Color.white;
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
	}

	public class AudioClip { }

	public enum FFTWindow { Hamming, BlackmanHarris }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying;
		// The spectrum that the host gives this source; silence unless set.
		public float[] spectrum = new float[0];

		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;

		public void GetSpectrumData(float[] samples, int channel, FFTWindow window)
		{
			Array.Clear(samples);
			Array.Copy(spectrum, samples, Math.Min(spectrum.Length, samples.Length));
		}
	}

	// An orthographic camera centred on its object.
	public class Camera : Component
	{
		public Color backgroundColor;
		public float orthographicSize = 12;

		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		float halfWidth => orthographicSize * Screen.width / Screen.height;

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + (v.x * 2 - 1) * halfWidth, p.y + (v.y * 2 - 1) * orthographicSize, p.z + v.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 w)
		{
			Vector3 p = transform.position;
			return new Vector3((w.x - p.x) / halfWidth / 2 + 0.5f, (w.y - p.y) / orthographicSize / 2 + 0.5f, w.z - p.z);
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	// A box of the given size centred on its object.
	public class Collider2D : Component
	{
		public Vector2 size = new Vector2(1, 1);

		internal bool Overlaps(Collider2D o) =>
			Math.Abs(transform.position.x - o.transform.position.x) < (size.x + o.size.x) / 2 &&
			Math.Abs(transform.position.y - o.transform.position.y) < (size.y + o.size.y) / 2;
	}
}
