// Stand-in for the Unity engine's cameras, lights, renderers, meshes, materials, textures and render settings (UnityEngine);
// only what src/ calls. Nothing is drawn: cameras keep their settings and map between screen and world with a plain
// perspective model (Screen.width/height, fieldOfView, rect), renderers and materials keep their state, the GL and
// shader calls that only draw do nothing. Textures, meshes and materials are art: blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public RenderTexture targetTexture;
		Rect m_Rect = new Rect(0f, 0f, 1f, 1f);

		/// <summary>The normalized viewport rectangle, 0..1 of the screen.</summary>
		public Rect rect { get { return m_Rect; } set { m_Rect = value; } }

		/// <summary>The first enabled camera tagged MainCamera on an active object.</summary>
		public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera")); } }
		/// <summary>The camera rendering now; nothing renders here, so none, as in Unity outside rendering.</summary>
		public static Camera current { get { return null; } }
		public static Camera[] allCameras { get { return Object.FindObjectsOfType<Camera>().Where(c => c.enabled).ToArray(); } }

		int TargetWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
		int TargetHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }
		public int pixelWidth { get { return (int)(TargetWidth * m_Rect.width); } }
		public int pixelHeight { get { return (int)(TargetHeight * m_Rect.height); } }
		public float aspect { get { return pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f; } }

		float TanHalfFov { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f); } }

		/// <summary>The ray from the near plane through the screen point (pixels, origin at the bottom left).</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float nx = ((position.x - m_Rect.x * TargetWidth) / Math.Max(1, pixelWidth)) * 2f - 1f;
			float ny = ((position.y - m_Rect.y * TargetHeight) / Math.Max(1, pixelHeight)) * 2f - 1f;
			Vector3 local = new Vector3(nx * TanHalfFov * aspect, ny * TanHalfFov, 1f);
			Quaternion rotation = transform.rotation;
			return new Ray(transform.position + rotation * (local * nearClipPlane), rotation * local);
		}

		/// <summary>Screen pixels of a world point; z is its distance in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float z = Math.Abs(local.z) < 1e-6f ? 1e-6f : local.z;
			float nx = local.x / (z * TanHalfFov * aspect), ny = local.y / (z * TanHalfFov);
			return new Vector3(m_Rect.x * TargetWidth + (nx + 1f) * 0.5f * pixelWidth, m_Rect.y * TargetHeight + (ny + 1f) * 0.5f * pixelHeight, local.z);
		}

		internal bool Sees(Vector3 position)
		{
			Vector3 p = WorldToScreenPoint(position);
			float x0 = m_Rect.x * TargetWidth, y0 = m_Rect.y * TargetHeight;
			return p.z >= nearClipPlane && p.z <= farClipPlane && p.x >= x0 && p.x <= x0 + pixelWidth && p.y >= y0 && p.y <= y0 + pixelHeight;
		}
	}

	public sealed class Light : Behaviour {}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;

		/// <summary>Seen by a camera: enabled, on an active object, with its position inside an enabled camera's view.</summary>
		public bool isVisible
		{
			get { return enabled && gameObject.activeInHierarchy && Camera.allCameras.Any(c => c.Sees(transform.position)); }
		}
	}

	public class MeshRenderer : Renderer {}

	public class SkinnedMeshRenderer : Renderer
	{
		public bool updateWhenOffscreen;
	}

	public class TrailRenderer : Renderer
	{
		public float time = 5f;
	}

	public sealed class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];

		public void Clear() { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; }

		/// <summary>The box around the vertices, when there are any.</summary>
		internal void GetExtents(ref Vector3 min, ref Vector3 max)
		{
			if (vertices.Length == 0) return;
			min = max = vertices[0];
			foreach (Vector3 v in vertices)
			{
				min = new Vector3(Math.Min(min.x, v.x), Math.Min(min.y, v.y), Math.Min(min.z, v.z));
				max = new Vector3(Math.Max(max.x, v.x), Math.Max(max.y, v.y), Math.Max(max.z, v.z));
			}
		}
	}

	public sealed class MeshFilter : Component
	{
		public Mesh sharedMesh;
		/// <summary>This filter's own mesh: made on first use from the shared one (or empty), as in Unity.</summary>
		public Mesh mesh
		{
			get
			{
				if (m_Own == null)
				{
					m_Own = new Mesh { name = sharedMesh != null ? sharedMesh.name + " Instance" : "" };
					if (sharedMesh != null) { m_Own.vertices = (Vector3[])sharedMesh.vertices.Clone(); m_Own.normals = (Vector3[])sharedMesh.normals.Clone(); m_Own.uv = (Vector2[])sharedMesh.uv.Clone(); m_Own.triangles = (int[])sharedMesh.triangles.Clone(); }
					sharedMesh = m_Own;
				}
				return m_Own;
			}
			set { m_Own = sharedMesh = value; }
		}
		Mesh m_Own;
	}

	public sealed class Shader : Object
	{
		/// <summary>Nothing is compiled or drawn here, so there is nothing to warm up.</summary>
		public static void WarmupAllShaders() {}
	}

	public class Material : Object
	{
		readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
		public Color color = Color.white;
		public Texture mainTexture;

		/// <summary>A material made from shader source; the source is not compiled (nothing is drawn).</summary>
		public Material(string contents) {}

		public void SetFloat(string propertyName, float value) { m_Floats[propertyName] = value; }
		/// <summary>Readies the pass for GL drawing, which does nothing here; the pass is taken to exist.</summary>
		public bool SetPass(int pass) { return true; }
	}

	public class Texture : Object
	{
		public int anisoLevel = 1;
	}

	public sealed class Texture2D : Texture
	{
		readonly int m_Width, m_Height;

		public Texture2D(int width, int height) { m_Width = width; m_Height = height; }
		internal Texture2D() : this(1, 1) {}

		public int width { get { return m_Width; } }
		public int height { get { return m_Height; } }

		/// <summary>A valid PNG of the texture's size; the pixels are blank (black, opaque): nothing draws into it here.</summary>
		public byte[] EncodeToPNG()
		{
			int w = Math.Max(1, m_Width), h = Math.Max(1, m_Height);
			byte[] raw = new byte[h * (1 + w * 3)];
			MemoryStream packed = new MemoryStream();
			using (ZLibStream z = new ZLibStream(packed, CompressionLevel.Optimal, true)) z.Write(raw, 0, raw.Length);
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			WriteInt(header, 0, w); WriteInt(header, 4, h);
			header[8] = 8; header[9] = 2;
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", packed.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void WriteInt(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] body = new byte[4 + data.Length], n = new byte[4];
			for (int i = 0; i < 4; i++) body[i] = (byte)type[i];
			Array.Copy(data, 0, body, 4, data.Length);
			WriteInt(n, 0, data.Length); s.Write(n, 0, 4);
			s.Write(body, 0, body.Length);
			uint crc = 0xFFFFFFFFu;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
			}
			WriteInt(n, 0, (int)~crc); s.Write(n, 0, 4);
		}
	}

	public sealed class RenderTexture : Texture
	{
		readonly int m_Width, m_Height;
		public bool isPowerOfTwo;
		public bool generateMips = true;

		public RenderTexture(int width, int height, int depth) { m_Width = width; m_Height = height; }

		public int width { get { return m_Width; } }
		public int height { get { return m_Height; } }
		public static RenderTexture active;
		/// <summary>Makes the texture on the graphics device; there is none here, so it always succeeds.</summary>
		public bool Create() { return true; }
	}

	public sealed class LightmapData
	{
		public Texture2D lightmapFar;
	}

	public static class LightmapSettings
	{
		public static LightmapData[] lightmaps = new LightmapData[0];
	}

	public static class RenderSettings
	{
		public static float fogStartDistance = 0f;
		public static float fogEndDistance = 300f;
	}

	public static class QualitySettings
	{
		/// <summary>The level in use, of Unity's six default levels (0 Fastest .. 5 Fantastic); the highest at start.</summary>
		internal static int s_Level = 5;

		public static void DecreaseLevel() { if (s_Level > 0) s_Level--; }
	}

	/// <summary>Immediate-mode drawing; nothing is drawn here, so these only stand in for the calls.</summary>
	public static class GL
	{
		public const int QUADS = 7;
		public static void PushMatrix() {}
		public static void PopMatrix() {}
		public static void LoadOrtho() {}
		public static void Begin(int mode) {}
		public static void End() {}
		public static void Vertex3(float x, float y, float z) {}
	}
}
