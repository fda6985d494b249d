/*
 * Static helpers: one resolves a Type from its name by trying several assemblies in turn, and one
 * fetches Android memory figures through a Java static call.
 */
using UnityEngine;
using System;
using System.Reflection;

namespace SolriRel
{
	public class FLSystem
	{
		public static Type GetType(string typeName)
		{
	        Type type = Type.GetType(typeName);
	        if (type != null) { return type; }
	
	        // The assembly name is guessed as the text before the first dot. For example,
	        // "Foo.Bar.Baz" tries assembly "Foo"; a missing assembly is ignored.
	        if (typeName.Contains(".")) {
	            string assemblyName = typeName.Substring(0, typeName.IndexOf('.'));
	            Assembly assembly = null;
	            try { assembly = Assembly.Load(assemblyName); } catch (System.IO.FileNotFoundException) { }
	            if (assembly != null) {
	                type = assembly.GetType(typeName);
	                if (type != null) { return type; }
	            }
	        }
			
	        // The last resort scans assemblies referenced by this one. Load errors here are not
	        // caught, and null is returned when nothing matches.
	        Assembly currentAssembly = Assembly.GetExecutingAssembly();
	        AssemblyName[] referencedAssemblies = currentAssembly.GetReferencedAssemblies();
	        foreach (AssemblyName assemblyName in referencedAssemblies) {
	            Assembly assembly = Assembly.Load(assemblyName);
	            if (assembly != null) {
	                type = assembly.GetType(typeName);
	                if (type != null) { return type; }
	            }
	        }
	        return null;
		}
		
		public static string[] GetMemoryInfos()
		{
			string[] infos = null;
			
			// Passes the current activity to a static Java method and returns its string array
			// unchanged. FLComSystemInfo reads its first four entries.
			using (AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject ajo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					using (AndroidJavaClass ajc1 = new AndroidJavaClass("com.cyletix.bratevia.util.System"))
					{
						return ajc1.CallStatic<string[]>("GetMemoryInfos", new object[] { ajo });
					}
				}
			}
		}
	}
}
