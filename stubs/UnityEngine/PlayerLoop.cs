// Stands in for the Unity engine's player loop: the scene, and one frame played as Unity plays it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
	}


	public static class PlayerLoop
	{
		public static readonly List<GameObject> m_Scene = new List<GameObject>();
		public static readonly RenderTexture m_Camera = new RenderTexture { name = "Camera" };		// What the camera rendered
		public static readonly RenderTexture m_Screen = new RenderTexture { name = "Screen" };		// Where image effects draw it


		public static void Frame(float DeltaTime)
		{
			Time.deltaTime = Time.unscaledDeltaTime = DeltaTime;
			Pass(Be => { Be.m_Started = true; Be.Send("Start"); }, false);
			Send("Update");
			Pass(Be => (Be as Animator)?.Update(DeltaTime));
			Pass(Be => (Be as MonoBehaviour)?.Resume());
			Send("LateUpdate");
			Send("OnPreRender");
			Send("OnRenderImage", m_Camera, m_Screen);
			GUI.m_Drawn.Clear();
			Send("OnGUI");
		}


		// Unloads every object but those kept by Object.DontDestroyOnLoad
		public static void LoadScene()
		{
			foreach (var Obj in m_Scene.ToArray())
			{
				if (!Obj.m_DontDestroyOnLoad)
				{
					Obj.SetActive(false);
					m_Scene.Remove(Obj);
				}
			}
		}


		static void Send(string Message, params object[] Args)
		{
			Pass(Be => { if (Be is MonoBehaviour) Be.Send(Message, Args); });
		}


		// To enabled behaviours of active objects, started or not yet
		static void Pass(Action<Behaviour> Act, bool Started = true)
		{
			foreach (var Obj in m_Scene.ToArray())
			{
				foreach (var Comp in Obj.m_Components.ToArray())
				{
					if (Comp is Behaviour Be && Be.enabled && Obj.activeSelf && Be.m_Started == Started)
					{
						Act(Be);
					}
				}
			}
		}
	}
}
