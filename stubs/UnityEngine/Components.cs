// Stand-in for Unity's built-in components and assets: GUITexture/GUIText, renderers, materials,
// textures, meshes, cameras, lights, projectors, audio, colliders and rigidbodies. Nothing is
// drawn or played: each keeps its state (materials their shader name and properties, audio
// sources their clip, volume and play time), and meshes and textures do their data work.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)Activator.CreateInstance(typeof(T), true); }
	}

	public class GUIElement : Behaviour { }

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		// The screen rect (y from the bottom): the transform's viewport position, widened by its
		// scale, plus the pixel inset.
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			float w = s.x * Screen.width, h = s.y * Screen.height;
			return new Rect(p.x * Screen.width - w / 2 + pixelInset.x, p.y * Screen.height - h / 2 + pixelInset.y, w + pixelInset.width, h + pixelInset.height);
		}
		public bool HitTest(Vector3 screenPosition) { return enabled && gameObject.activeInHierarchy && GetScreenRect().Contains(screenPosition); }
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
		public Vector2 pixelOffset;
		public Material material = new Material((Shader)null);
	}

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader with that name here, unlike Unity, which returns null when
		/// no shader of that name is found.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			shader = source.shader; color = source.color; name = source.name;
			foreach (var kv in source.properties) properties[kv.Key] = kv.Value;
		}
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetTexture(string property, Texture t) { properties[property] = t; }
		public Texture GetTexture(string property) { object v; return properties.TryGetValue(property, out v) ? v as Texture : null; }
		public void SetFloat(string property, float v) { properties[property] = v; }
		public float GetFloat(string property) { object v; return properties.TryGetValue(property, out v) && v is float ? (float)v : 0; }
		public void SetColor(string property, Color c) { properties[property] = c; }
	}

	public class Texture : Object
	{
		public int width = 4, height = 4;
	}

	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Texture2D : Texture
	{
		Color[] pixels;
		public TextureFormat format = TextureFormat.RGBA32;
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width; this.height = height; this.format = format;
			pixels = new Color[width * height];
		}
		static Texture2D white;
		// Unity's small all-white texture, one for all.
		public static Texture2D whiteTexture
		{
			get
			{
				if (white == null) { white = new Texture2D(4, 4) { name = "UnityWhite" }; for (int i = 0; i < 16; i++) white.pixels[i] = Color.white; }
				return white;
			}
		}
		Color[] Pixels { get { if (pixels == null || pixels.Length != width * height) pixels = new Color[width * height]; return pixels; } }
		public Color GetPixel(int x, int y) { return Pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)]; }
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) Pixels[y * width + x] = c; }
		/// <summary>
		/// Apply does nothing here, unlike Unity, which uploads the pixels to the GPU. SetPixel
		/// changes are visible to GetPixel at once.
		/// </summary>
		public void Apply() { }
		// The render target's pixels are read into this texture at (x, y).
		public void ReadPixels(Rect source, int destX, int destY)
		{
			RenderTexture rt = RenderTexture.active;
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
					SetPixel(destX + x, destY + y, rt == null ? Color.black : rt.GetPixel((int)source.x + x, (int)source.y + y));
		}
		/// <summary>
		/// The bytes are a text header followed by raw RGB values, unlike Unity, which returns
		/// JPEG-encoded image data.
		/// </summary>
		public byte[] EncodeToJPG() { return Encode("JPG"); }
		byte[] Encode(string kind)
		{
			List<byte> bytes = new List<byte>(System.Text.Encoding.ASCII.GetBytes(kind + " " + width + "x" + height + "\n"));
			foreach (Color c in Pixels) { bytes.Add((byte)(Mathf.Clamp01(c.r) * 255)); bytes.Add((byte)(Mathf.Clamp01(c.g) * 255)); bytes.Add((byte)(Mathf.Clamp01(c.b) * 255)); }
			return bytes.ToArray();
		}
		// Lays the textures side by side in one row and returns each one's rect in UV space.
		public Rect[] PackTextures(Texture2D[] textures, int padding)
		{
			int total = 0, tall = 1;
			foreach (Texture2D t in textures) { total += t.width + padding; tall = Mathf.Max(tall, t.height); }
			width = Mathf.Max(1, total); height = tall; pixels = null;
			Rect[] rects = new Rect[textures.Length];
			int x = 0;
			for (int i = 0; i < textures.Length; i++)
			{
				Texture2D t = textures[i];
				for (int py = 0; py < t.height; py++) for (int px = 0; px < t.width; px++) SetPixel(x + px, py, t.GetPixel(px, py));
				rects[i] = new Rect((float)x / width, 0, (float)t.width / width, (float)t.height / height);
				x += t.width + padding;
			}
			return rects;
		}
		/// <summary>
		/// Any non-empty data gives true and leaves the texture unchanged, unlike Unity, which
		/// decodes PNG or JPG data into the texture and resizes it.
		/// </summary>
		public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
	}

	public enum RenderTextureFormat { ARGB32, Depth, Default }

	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		internal Color[] pixels;
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { this.width = width; this.height = height; pixels = new Color[width * height]; }
		public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
		internal Color GetPixel(int x, int y) { return x >= 0 && y >= 0 && x < width && y < height ? pixels[y * width + x] : Color.black; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		Material instance;
		public Material material
		{
			get
			{
				if (instance == null || sharedMaterial != instance) { instance = sharedMaterial != null ? new Material(sharedMaterial) : new Material((Shader)null); sharedMaterial = instance; }
				return instance;
			}
			set { instance = value; sharedMaterial = value; }
		}

		// The host says what a camera sees.
		public bool isVisible = true;
		/// <summary>
		/// The box comes from the transform's position and world scale, unlike Unity, which gives
		/// the world-space bounds of the rendered mesh.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}
	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh;
		public Transform[] bones = new Transform[0];
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
	}

	public struct BoneWeight
	{
		public int boneIndex0, boneIndex1, boneIndex2, boneIndex3;
		public float weight0;
	}

	public struct CombineInstance
	{
		public Mesh mesh;
		public Matrix4x4 transform;
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];
		public BoneWeight[] boneWeights = new BoneWeight[0];
		public Matrix4x4[] bindposes = new Matrix4x4[0];
		public int subMeshCount = 1;
		public Bounds bounds;
		public int vertexCount { get { return vertices.Length; } }

		// Joins the meshes into this one: vertices moved by each instance's matrix, uv, bone
		// weights and triangles (renumbered) appended in order.
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
		{
			List<Vector3> v = new List<Vector3>(); List<Vector2> u = new List<Vector2>(); List<BoneWeight> w = new List<BoneWeight>(); List<int> t = new List<int>();
			foreach (CombineInstance ci in combine)
			{
				if (ci.mesh == null) continue;
				int start = v.Count;
				foreach (Vector3 p in ci.mesh.vertices) v.Add(useMatrices ? ci.transform.MultiplyPoint3x4(p) : p);
				u.AddRange(ci.mesh.uv); w.AddRange(ci.mesh.boneWeights);
				foreach (int i in ci.mesh.triangles) t.Add(start + i);
			}
			vertices = v.ToArray(); uv = u.ToArray(); boneWeights = w.ToArray(); triangles = t.ToArray();
			// mergeSubMeshes is ignored and the result always has one submesh, unlike Unity, which
			// keeps one submesh per combine instance when it is false.
			subMeshCount = 1;
		}
		public void RecalculateBounds()
		{
			if (vertices.Length == 0) { bounds = new Bounds(Vector3.zero, Vector3.zero); return; }
			Vector3 min = vertices[0], max = vertices[0];
			foreach (Vector3 p in vertices)
			{
				min = new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), Mathf.Min(min.z, p.z));
				max = new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), Mathf.Max(max.z, p.z));
			}
			bounds = new Bounds((min + max) / 2, max - min);
		}
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents { get { return size / 2; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, aspect = 1.5f, nearClipPlane = 0.3f, farClipPlane = 1000, orthographicSize = 5, depth;
		public bool orthographic;
		public int cullingMask = -1;
		public RenderTexture targetTexture;
		public static Camera main { get { GameObject go = GameObject.FindGameObjectWithTag("MainCamera"); return go == null ? null : go.camera; } }
		// Unity sets it only inside rendering callbacks, and nothing renders here.
		public static Camera current { get { return null; } }
		/// <summary>
		/// Render does nothing here, unlike Unity, which draws the camera's view, for example into
		/// its targetTexture. A RenderTexture's pixels stay as they were.
		/// </summary>
		public void Render() { }
	}

	public static class GeometryUtility
	{
		// The six planes of the camera's view frustum: near, far, left, right, bottom, top.
		public static Plane[] CalculateFrustumPlanes(Camera cam)
		{
			Transform t = cam.transform;
			Vector3 f = t.forward, r = t.right, u = t.up, p = t.position;
			float halfV = cam.fieldOfView * 0.5f * Mathf.Deg2Rad, halfH = (float)Math.Atan(Math.Tan(halfV) * cam.aspect);
			Vector3 leftN = Quaternion.AngleAxis(-halfH * Mathf.Rad2Deg, u) * r, rightN = Quaternion.AngleAxis(halfH * Mathf.Rad2Deg, u) * -r;
			Vector3 bottomN = Quaternion.AngleAxis(halfV * Mathf.Rad2Deg, r) * u, topN = Quaternion.AngleAxis(-halfV * Mathf.Rad2Deg, r) * -u;
			return new[] { new Plane(f, p + f * cam.nearClipPlane), new Plane(-f, p + f * cam.farClipPlane),
				new Plane(leftN, p), new Plane(rightN, p), new Plane(bottomN, p), new Plane(topN, p) };
		}
		// True unless the box lies wholly behind one of the planes.
		public static bool TestPlanesAABB(Plane[] planes, Bounds b)
		{
			foreach (Plane pl in planes)
			{
				Vector3 far = new Vector3(pl.normal.x >= 0 ? b.max.x : b.min.x, pl.normal.y >= 0 ? b.max.y : b.min.y, pl.normal.z >= 0 ? b.max.z : b.min.z);
				if (Vector3.Dot(pl.normal, far) + pl.distance < 0) return false;
			}
			return true;
		}
	}

	public enum LightType { Spot, Directional, Point }

	public class Light : Behaviour
	{
		public float range = 10;
		public LightType type = LightType.Point;
	}

	public class Projector : Behaviour
	{
		public Material material;
		public int ignoreLayers;
		public float orthographicSize = 10;
	}

	public class LightmapData { public Texture2D lightmapFar, lightmapNear; }
	public static class LightmapSettings { public static LightmapData[] lightmaps = new LightmapData[0]; }

	public class AudioClip : Object
	{
		public float length = 120;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float vol = 1;
		public float volume { get { return vol; } set { vol = Mathf.Clamp01(value); } }
		public float pitch = 1;
		public bool loop;
		public bool isPlaying { get; private set; }
		public float time;
		/// <summary>The clips PlayOneShot has played, in order.</summary>
		public readonly List<AudioClip> OneShots = new List<AudioClip>();
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; time = 0; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip c) { if (c != null) OneShots.Add(c); }
		// The play position moves with time; a clip that is not looped stops at its end.
		internal void Advance(float dt)
		{
			if (!isPlaying || clip == null) return;
			time += dt * pitch;
			if (time < clip.length) return;
			if (loop) time -= clip.length; else Stop();
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}
	public class BoxCollider : Collider { }
	public class SphereCollider : Collider { public float radius = 0.5f; }
	public class CapsuleCollider : Collider { }

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }
	public enum ForceMode { Force, Impulse, VelocityChange, Acceleration }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float mass = 1;
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
		/// <summary>
		/// Every mode except VelocityChange adds force divided by mass to the velocity at once.
		/// Unity differs: it applies Force and Acceleration over the physics step, and Acceleration
		/// ignores mass.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode) { if (!isKinematic) velocity += mode == ForceMode.VelocityChange ? force : force / mass; }
	}

	public struct ContactPoint { public Vector3 point; public Collider otherCollider; }

	/// <summary>A collision the host reports with OnCollisionEnter.</summary>
	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts = new ContactPoint[0];
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>Host: what a ray hits. There is no physics scene; unset, nothing is hit.</summary>
		public static Func<Ray, float, RaycastHit?> RaycastHandler;
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			RaycastHit? h = RaycastHandler == null ? null : RaycastHandler(ray, distance);
			hit = h ?? new RaycastHit();
			return h.HasValue;
		}
	}

	public class ParticleEmitter : Component
	{
		public float minEmission, maxEmission;
	}
}
