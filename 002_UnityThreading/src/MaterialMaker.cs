using UnityEngine;

namespace ProjectorTools
{
	/// <summary>
	/// Makes materials from shader source text.
	/// </summary>
	public static class MaterialMaker
	{
		/// <summary>
		/// A material made from the source, named after its path.
		/// </summary>
		public static Material LoadMaterialFromContentString(string path, string contents)
		{
			Material material = new Material(contents);
			material.name = path;
			return material;
		}

		public static Material MakeFromContentString(string path, string contents)
		{
			return LoadMaterialFromContentString(path, contents);
		}
	}
}
