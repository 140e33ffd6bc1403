// Stand-in for the Unity engine's assets (shaders, materials, textures, meshes, clips, text,
// bundles) and Resources: plain objects that keep what is set on them. Resources and asset bundles
// find what the host registered under a path (EngineHost.RegisterAsset). Not the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		internal static readonly Dictionary<string, Texture> globalTextures = new Dictionary<string, Texture>();

		/// <summary>
		/// Nothing compiles shaders here, so every one is taken as supported.
		/// </summary>
		public bool isSupported
		{
			get { return true; }
		}

		public static void SetGlobalTexture(string propertyName, Texture tex)
		{
			globalTextures[propertyName] = tex;
		}
	}

	/// <summary>
	/// Keeps its shader source text and the colours set on it.
	/// </summary>
	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly string contents;

		public Material(string contents)
		{
			this.contents = contents;
			shader = new Shader();
		}

		public Shader shader { get; set; }

		public Vector2 mainTextureOffset { get; set; }

		/// <summary>
		/// A property the source names or that was set.
		/// </summary>
		public bool HasProperty(string propertyName)
		{
			return colors.ContainsKey(propertyName) || contents.Contains(propertyName);
		}

		public void SetColor(string propertyName, Color color)
		{
			colors[propertyName] = color;
		}

		public Color GetColor(string propertyName)
		{
			Color color;
			colors.TryGetValue(propertyName, out color);
			return color;
		}
	}

	public class Texture : Object
	{
		static readonly List<Texture> made = new List<Texture>();

		public Texture()
		{
			made.Add(this);
		}

		/// <summary>
		/// Not Unity's: how many textures exist.
		/// </summary>
		public static int GetTextureCount()
		{
			return made.FindAll(t => t).Count;
		}
	}

	public class Texture2D : Texture
	{
	}

	public enum RenderTextureFormat
	{
		ARGB32 = 0
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
			this.width = width;
		}

		public int width { get; set; }
		public Rendering.TextureDimension dimension { get; set; } = Rendering.TextureDimension.Tex2D;
		public bool isPowerOfTwo { get; set; }

		/// <summary>
		/// Not Unity's: the cube faces rendered into it so far, one bit a face.
		/// </summary>
		public int renderedFaces { get; internal set; }
	}

	public class Mesh : Object
	{
		static readonly List<Mesh> made = new List<Mesh>();

		public Mesh()
		{
			made.Add(this);
		}

		/// <summary>
		/// Not Unity's: how many meshes exist.
		/// </summary>
		public static int GetMeshCount()
		{
			return made.FindAll(m => m).Count;
		}

		public Vector3[] vertices { get; set; } = new Vector3[0];
		public int[] triangles { get; set; } = new int[0];

		public void Clear()
		{
			vertices = new Vector3[0];
			triangles = new int[0];
		}
	}

	public class AudioClip : Object
	{
	}

	public class TextAsset : Object
	{
	}

	/// <summary>
	/// A bundle holds what the host registered under its name, a slash and the asset's name.
	/// </summary>
	public class AssetBundle : Object
	{
		/// <summary>
		/// The bundle, or null when the host registered nothing in it.
		/// </summary>
		public static AssetBundle LoadFromFile(string path)
		{
			foreach (string assetPath in Resources.assets.Keys)
				if (assetPath.StartsWith(path + "/"))
					return new AssetBundle { name = path };
			return null;
		}

		public AssetBundleRequest LoadAssetAsync(string name, Type type)
		{
			AssetBundleRequest request = new AssetBundleRequest { asset = Resources.Load(this.name + "/" + name, type) };
			EngineHost.StartOperation(request);
			return request;
		}
	}

	public class WWW
	{
	}

	/// <summary>
	/// Finishes in the frame after it starts; completed then runs on the main thread.
	/// </summary>
	public class AsyncOperation : YieldInstruction
	{
		Action<AsyncOperation> handlers;

		public bool isDone { get; private set; }

		public event Action<AsyncOperation> completed
		{
			add
			{
				if (isDone)
					value(this);
				else
					handlers += value;
			}
			remove { handlers -= value; }
		}

		internal void Finish()
		{
			isDone = true;
			if (handlers != null)
				handlers(this);
		}
	}

	public class AssetBundleRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}

	public class ResourceRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>
		/// What the host registered under the path, when it is of the type.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset;
			return assets.TryGetValue(path, out asset) && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}

		public static ResourceRequest LoadAsync(string path, Type type)
		{
			ResourceRequest request = new ResourceRequest { asset = Load(path, type) };
			EngineHost.StartOperation(request);
			return request;
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation operation = new AsyncOperation();
			EngineHost.StartOperation(operation);
			return operation;
		}
	}

	namespace Rendering
	{
		public enum TextureDimension
		{
			Tex2D = 2,
			Cube = 4
		}
	}

	namespace Assertions
	{
		/// <summary>
		/// Assertions run only where UNITY_ASSERTIONS is defined, which a release player is not.
		/// </summary>
		public static class Assert
		{
			[System.Diagnostics.Conditional("UNITY_ASSERTIONS")]
			public static void IsNotNull(object value)
			{
				if (value == null)
					throw new Exception("Assertion failure. Value was Null");
			}
		}
	}

	namespace Profiling
	{
		/// <summary>
		/// The managed heap stands for the player's memory.
		/// </summary>
		public static class Profiler
		{
			public static long GetTotalAllocatedMemory()
			{
				return GC.GetTotalMemory(false);
			}

			public static long GetTotalUnusedReservedMemory()
			{
				return Math.Max(0L, GC.GetGCMemoryInfo().TotalCommittedBytes - GC.GetTotalMemory(false));
			}
		}
	}
}
