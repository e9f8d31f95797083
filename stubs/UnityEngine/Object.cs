// Stands in for the Unity engine: Object, Component, Behaviour and MonoBehaviour, as the scripts call them.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;


		public static implicit operator bool(Object Obj)
		{
			return Obj is not null;
		}


		// Copies the object and its components (fields as they are) to that place, unrotated; the copy joins the scene
		public static GameObject Instantiate(GameObject Original, Vector3 Position, Quaternion Rotation)
		{
			var Copy = new GameObject(Original.name + "(Clone)");
			Copy.transform.position = Position;
			Copy.transform.localScale = Original.transform.localScale;
			Copy.SetActive(false);
			foreach (var Comp in Original.m_Components)
			{
				if (Comp is not Transform)
				{
					var Clone = (Component)Comp.MemberwiseClone();
					Clone.m_Awoken = Clone.m_Started = false;
					Clone.m_Coroutines = new List<IEnumerator>();
					Copy.Attach(Clone);
				}
			}
			Copy.SetActive(Original.activeSelf);
			return Copy;
		}


		// Marks the object (a component's object) to outlive PlayerLoop.LoadScene()
		public static void DontDestroyOnLoad(Object Target)
		{
			var Obj = Target is Component Comp ? Comp.gameObject : (GameObject)Target;
			Obj.m_DontDestroyOnLoad = true;
		}


		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}
	}


	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool m_Awoken, m_Started;
		internal List<IEnumerator> m_Coroutines = new List<IEnumerator>();


		public Transform transform
		{
			get { return gameObject.transform; }
		}


		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}


		// Calls the script's message method, private or public, found by reflection as Unity finds it
		internal void Send(string Message, params object[] Args)
		{
			var Method = GetType().GetMethod(Message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, Args, null);
		}
	}


	public class Behaviour : Component
	{
		bool m_Enabled = true;


		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (value != m_Enabled)
				{
					m_Enabled = value;
					if (gameObject.activeSelf)
					{
						Send(value ? "OnEnable" : "OnDisable");
					}
				}
			}
		}
	}


	public class MonoBehaviour : Behaviour
	{
		// Runs the routine to its first yield; the loop resumes it once each frame until it ends
		public Coroutine StartCoroutine(IEnumerator Routine)
		{
			if (Routine.MoveNext())
			{
				m_Coroutines.Add(Routine);
			}
			return new Coroutine();
		}


		internal void Resume()
		{
			foreach (var Routine in m_Coroutines.ToArray())
			{
				if (!Routine.MoveNext())
				{
					m_Coroutines.Remove(Routine);
				}
			}
		}
	}


	public class Coroutine
	{
	}


	public class WaitForFixedUpdate
	{
	}


	public class TooltipAttribute : System.Attribute
	{
		public TooltipAttribute(string Tooltip)
		{
		}
	}
}
