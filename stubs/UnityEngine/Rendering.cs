// Stands in for the Unity engine's rendering: no renderer is rebuilt; assets load from beside the build output and a blit keeps what it drew.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public class Material : Object
	{
		public Shader shader;
		public readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();


		public Material(Shader Shader)
		{
			shader = Shader;
		}


		public void SetFloat(string Name, float Value)
		{
			m_Floats[Name] = Value;
		}
	}


	public class Shader : Object
	{
		// The shader whose .shader file beside the build output declares that name
		public static Shader Find(string Name)
		{
			foreach (var FileName in Directory.GetFiles(AppContext.BaseDirectory, "*.shader", SearchOption.AllDirectories))
			{
				if (Regex.IsMatch(File.ReadAllText(FileName), "^\\s*Shader\\s+\"" + Regex.Escape(Name) + "\"", RegexOptions.Multiline))
				{
					return new Shader { name = Name };
				}
			}
			return null;
		}
	}


	public static class Resources
	{
		// A .mat at Resources/<Path> beside the build output gives a Material named after its file
		public static Object Load(string Path)
		{
			var FileName = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", Path + ".mat");
			return File.Exists(FileName) ? new Material(null) { name = System.IO.Path.GetFileNameWithoutExtension(FileName) } : null;
		}
	}


	public class RenderTexture : Object
	{
		// What was last drawn into it: from which texture, through which material, its shader and floats at that time
		public RenderTexture m_DrawnFrom;
		public Material m_Material;
		public string m_Shader;
		public Dictionary<string, float> m_Floats;
	}


	public static class Graphics
	{
		public static void Blit(RenderTexture Source, RenderTexture Dest, Material Mat)
		{
			Dest.m_DrawnFrom = Source;
			Dest.m_Material = Mat;
			Dest.m_Shader = Mat.shader.name;
			Dest.m_Floats = new Dictionary<string, float>(Mat.m_Floats);
		}
	}


	public class Light : Behaviour
	{
	}


	public class Cubemap : Object
	{
	}


	// Unity's defaults
	public static class RenderSettings
	{
		public static Material skybox;
		public static Light sun;
		public static float ambientIntensity = 1, reflectionIntensity = 1;
		public static Rendering.AmbientMode ambientMode = Rendering.AmbientMode.Skybox;
		public static Rendering.DefaultReflectionMode defaultReflectionMode = Rendering.DefaultReflectionMode.Skybox;
		public static Cubemap customReflection;
	}


	public static class DynamicGI
	{
		public static int m_NbUpdateEnvironment;		// Nothing to recompute here: only counts the calls


		public static void UpdateEnvironment()
		{
			m_NbUpdateEnvironment++;
		}
	}
}


namespace UnityEngine.Rendering
{
	public enum AmbientMode
	{
		Skybox = 0,
	}


	public enum DefaultReflectionMode
	{
		Skybox = 0,
		Custom = 1,
	}
}
