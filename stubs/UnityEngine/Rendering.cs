// Stands in for the Unity engine: cameras, renderers, materials and textures (nothing is drawn).
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Color backgroundColor;
		public CameraClearFlags clearFlags;
		public float fieldOfView = 60f;
		public float orthographicSize = 1f;
		public bool orthographic;
		public int cullingMask = -1;
		public float depth;
		public RenderTexture targetTexture;

		public static Camera main
		{
			get
			{
				foreach (Camera c in allCameras)
				{
					if (c.gameObject.tag == "MainCamera")
					{
						return c;
					}
				}
				return null;
			}
		}

		public static Camera[] allCameras
		{
			get { return FindObjectsOfType<Camera>(); }
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = transform.InverseTransformPoint(position);
			float h = orthographic ? orthographicSize : p.z * Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float w = h * Screen.width / Screen.height;
			return h == 0f ? new Vector3(0.5f, 0.5f, p.z) : new Vector3(0.5f + p.x / w * 0.5f, 0.5f + p.y / h * 0.5f, p.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float h = orthographic ? orthographicSize : position.z * Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float w = h * Screen.width / Screen.height;
			return transform.TransformPoint(new Vector3((position.x - 0.5f) * 2f * w, (position.y - 0.5f) * 2f * h, position.z));
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, 1f));
			return orthographic ? new Ray(near, transform.forward) : new Ray(transform.position, near - transform.position);
		}
	}

	public enum CameraClearFlags
	{
		Skybox = 1,
		SolidColor = 2,
		Depth = 3,
		Nothing = 4
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public bool castShadows;
		public bool receiveShadows;
		public Material[] sharedMaterials = new Material[] { new Material((Shader)null) };

		public Material material
		{
			// Returns the shared material itself, unlike Unity, which gives this renderer its own
			// copy on first access, so changes made through it here reach every holder of that
			// material.
			get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
			set { sharedMaterials = new Material[] { value }; }
		}

		public Material[] materials
		{
			// Hands out the shared array itself, unlike Unity, which returns copies of this
			// renderer's materials.
			get { return sharedMaterials; }
			set { sharedMaterials = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class MeshFilter : Component
	{
		/// <summary>
		/// The two fields are independent here: setting one leaves the other as it was, unlike
		/// Unity, where mesh reads and copies sharedMesh.
		/// </summary>
		public Mesh mesh;
		public Mesh sharedMesh;
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];

		/// <summary>
		/// Does nothing here, unlike Unity, which recomputes the bounds from the vertices.
		/// </summary>
		public void RecalculateBounds()
		{
		}

		/// <summary>
		/// Does nothing here, unlike Unity, which recomputes normals from the triangles.
		/// </summary>
		public void RecalculateNormals()
		{
		}
	}

	public class TextMesh : Component
	{
		public string text;
		public Color color = Color.white;
	}

	public class ParticleSystem : Component
	{
		public float startSize = 1f;
	}

	public class Shader : Object
	{
		/// <summary>
		/// Always true here, unlike Unity, which reports whether the shader can run on the current
		/// graphics hardware.
		/// </summary>
		public bool isSupported { get { return true; } }

		/// <summary>
		/// Builds a new shader for any name, even one that does not exist, unlike Unity, which
		/// returns null when no shader has that name.
		/// </summary>
		public static Shader Find(string name)
		{
			Shader s = new Shader();
			s.name = name;
			return s;
		}
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		public int renderQueue = 2000;
		System.Collections.Generic.Dictionary<string, object> m_values = new System.Collections.Generic.Dictionary<string, object>();

		Material()
		{
		}

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Material(Material source)
		{
			shader = source.shader;
			color = source.color;
			mainTexture = source.mainTexture;
			renderQueue = source.renderQueue;
			m_values = new System.Collections.Generic.Dictionary<string, object>(source.m_values);
		}

		public void SetColor(string propertyName, Color value)
		{
			// Setting "_Color" here fills the property table only and leaves the color field as it
			// was, unlike Unity, where both name the same value.
			m_values[propertyName] = value;
		}

		public Color GetColor(string propertyName)
		{
			object value;
			return m_values.TryGetValue(propertyName, out value) ? (Color)value : (propertyName == "_Color" ? color : new Color(0f, 0f, 0f, 0f));
		}

		public void SetVector(string propertyName, Vector4 value)
		{
			m_values[propertyName] = value;
		}

		public Vector4 GetVector(string propertyName)
		{
			object value;
			return m_values.TryGetValue(propertyName, out value) ? (Vector4)value : Vector4.zero;
		}

		public void SetFloat(string propertyName, float value)
		{
			m_values[propertyName] = value;
		}

		public void SetTexture(string propertyName, Texture value)
		{
			m_values[propertyName] = value;
		}
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public FilterMode filterMode;
	}

	public class Texture2D : Texture
	{
		Color[] m_pixels;

		public TextureFormat format { get; private set; }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			this.format = format;
			m_pixels = new Color[width * height];
		}

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
		{
		}

		internal Texture2D() : this(2, 2)
		{
		}

		public Color GetPixel(int x, int y)
		{
			// Coordinates outside the texture are always clamped to the edge here, unlike Unity,
			// which clamps or repeats them by the texture's wrap mode.
			return m_pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < width && y < height)
			{
				m_pixels[y * width + x] = color;
			}
		}

		/// <summary>
		/// Copies nothing here, unlike Unity, which reads pixels from the active render target into
		/// the texture.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
		}

		public void Apply()
		{
		}

		/// <summary>
		/// Always fails and leaves size and pixels unchanged, unlike Unity, which decodes PNG or
		/// JPG data into the texture.
		/// </summary>
		public bool LoadImage(byte[] data)
		{
			return false;
		}
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;
	}

	public class Graphics
	{
		/// <summary>
		/// Draws nothing here, so dest is left as it was.
		/// </summary>
		public static void Blit(Texture source, RenderTexture dest, Material mat)
		{
		}
	}

	public class StaticBatchingUtility
	{
		public static void Combine(GameObject staticBatchRoot)
		{
		}
	}

	public enum FilterMode
	{
		Point,
		Bilinear,
		Trilinear
	}

	public enum TextureFormat
	{
		Alpha8 = 1,
		ARGB4444 = 2,
		RGBA32 = 4,
		ARGB32 = 5,
		DXT1 = 10,
		DXT5 = 12,
		RGBA4444 = 13,
		BGRA32 = 14,
		PVRTC_RGBA2 = 31,
		PVRTC_RGBA4 = 33,
		ATC_RGBA8 = 36,
		ATF_RGBA_JPG = 39,
		ETC2_RGBA1 = 46,
		ETC2_RGBA8 = 47,
		ASTC_RGBA_4x4 = 54,
		ASTC_RGBA_5x5 = 55,
		ASTC_RGBA_6x6 = 56,
		ASTC_RGBA_8x8 = 57,
		ASTC_RGBA_10x10 = 58,
		ASTC_RGBA_12x12 = 59
	}
}
