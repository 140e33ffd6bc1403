// Stands in for the player's linking of native plug-ins (not part of Unity's API): a script's
// [DllImport("__Internal")] binds to the plug-in library that the build puts next to the
// assemblies (libcngs, the online-service SDK's stand-in in stubs/cngs). Every assembly that
// uses the engine gets the mapping when it loads, as the player links the plug-ins into the
// scripts.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	static class Plugins
	{
		static readonly HashSet<Assembly> linked = new HashSet<Assembly>();

		[ModuleInitializer]
		internal static void LinkScripts()
		{
			AppDomain.CurrentDomain.AssemblyLoad += (sender, args) => Link(args.LoadedAssembly);
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				Link(assembly);
		}

		static void Link(Assembly assembly)
		{
			foreach (AssemblyName reference in assembly.GetReferencedAssemblies())
				if (reference.Name == "UnityEngine")
				{
					lock (linked)
						if (linked.Add(assembly))
							NativeLibrary.SetDllImportResolver(assembly, Resolve);
					return;
				}
		}

		static IntPtr Resolve(string name, Assembly assembly, DllImportSearchPath? searchPath)
		{
			return name == "__Internal" ? NativeLibrary.Load("cngs", assembly, DllImportSearchPath.AssemblyDirectory) : IntPtr.Zero;
		}
	}
}
