// Stand-in for the Unity engine's built-in components and input (audio, camera, colliders, renderers,
// particles, Input, Physics.Raycast); not Unity. They hold what is set on them; nothing is drawn or played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		bool playing;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void PlayOneShot(AudioClip clip) { Engine.oneShots.Add(clip); }
	}

	public class Camera : Behaviour
	{
		// Screen pixels to world units: world = screen - (Screen.width/2, Screen.height/2) + the camera's x,y
		// (an orthographic camera whose view is the screen's size, centred on the camera).
		public Ray ScreenPointToRay(Vector3 pos)
		{
			Vector3 c = transform.worldPosition;
			return new Ray(new Vector3(pos.x - Screen.width / 2f + c.x, pos.y - Screen.height / 2f + c.y, c.z));
		}
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
	}

	public abstract class Collider : Component { }

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = new Vector3(1, 1, 1);
	}

	public class ParticleSystem : Component
	{
		internal bool playing;
		public Color startColor { get; set; } = new Color(1, 1, 1, 1);
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void Clear() { }
	}

	public abstract class Renderer : Component
	{
		Material mat;
		public Material material { get { return mat ?? (mat = new Material { name = go.name }); } set { mat = value; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = new Color(1, 1, 1, 1);
		public Vector2 size { get; set; } = new Vector2(1, 1);
	}

	public class TrailRenderer : Renderer
	{
		public float time { get; set; } = 5f;
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return Engine.mousePos; } }
		public static bool GetMouseButton(int button) { return button == 0 && Engine.mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.mouseUp; }
		public static Touch[] touches { get { return Engine.touches; } }
	}

	public static class Physics
	{
		// Hits the active object with a BoxCollider whose rectangle (world x/y, size times scale) holds the
		// ray's point; the nearest one (smallest z) when several do.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			BoxCollider best = null;
			float bestZ = float.MaxValue;
			foreach (GameObject g in Engine.objects.ToArray())
			{
				if (g.destroyed || !g.activeInHierarchy) continue;
				foreach (Component c in g.components)
				{
					BoxCollider b = c as BoxCollider;
					if (b == null || b.destroyed) continue;
					Vector3 p = g.tr.worldPosition, s = g.tr.lossyScale;
					float hw = Math.Abs(b.size.x * s.x) / 2, hh = Math.Abs(b.size.y * s.y) / 2;
					if (ray.origin.x >= p.x - hw && ray.origin.x <= p.x + hw && ray.origin.y >= p.y - hh && ray.origin.y <= p.y + hh && p.z < bestZ)
					{
						best = b;
						bestZ = p.z;
					}
				}
			}
			if (best == null) return false;
			hitInfo.hitCollider = best;
			return true;
		}
	}
}
