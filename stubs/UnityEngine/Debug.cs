// Stands in for the Unity engine: Debug writes to the console; GUI and Gizmos render nothing and keep what they were asked to draw.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object Message)
		{
			Console.WriteLine(Message);
		}


		public static void LogWarning(object Message)
		{
			// Unity logs a warning as a warning with no "Warning: " text; this stub adds that
			// prefix.
			Console.WriteLine("Warning: " + Message);
		}


		public static void LogWarningFormat(string Format, params object[] Args)
		{
			LogWarning(string.Format(Format, Args));
		}
	}


	public static class GUI
	{
		public static readonly List<(Rect Rect, string Text)> m_Drawn = new List<(Rect, string)>();		// This frame's OnGUI


		public static void Box(Rect Position, string Text)
		{
			m_Drawn.Add((Position, Text));
		}
	}


	public static class Gizmos
	{
		public static readonly List<(string Shape, Vector3 Centre, float Radius)> m_Drawn = new List<(string, Vector3, float)>();


		public static void DrawSphere(Vector3 Centre, float Radius)
		{
			m_Drawn.Add(("Sphere", Centre, Radius));
		}


		public static void DrawWireSphere(Vector3 Centre, float Radius)
		{
			m_Drawn.Add(("WireSphere", Centre, Radius));
		}
	}
}
