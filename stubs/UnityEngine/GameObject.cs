// Stands in for the Unity engine: GameObject, Transform and a box Collider.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		public bool m_DontDestroyOnLoad;
		bool m_Active = true;

		public Transform transform { get; }


		// Joins the scene, active
		public GameObject(string Name)
		{
			name = Name;
			transform = (Transform)Attach(new Transform());
			PlayerLoop.m_Scene.Add(this);
		}


		public bool activeSelf
		{
			get { return m_Active; }
		}


		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Attach(new T());
		}


		public T GetComponent<T>()
		{
			return m_Components.OfType<T>().FirstOrDefault();
		}


		public void SetActive(bool Value)
		{
			if (Value == m_Active)
			{
				return;
			}
			m_Active = Value;
			foreach (var Comp in m_Components.ToArray())
			{
				if (Value)
				{
					Wake(Comp);
				}
				else if (Comp is Behaviour Be && Be.enabled)
				{
					Comp.Send("OnDisable");
				}
			}
		}


		// Delivers what other engine parts send (audio, culling, editor) to every script of the object
		public void SendMessage(string Message, params object[] Args)
		{
			foreach (var Comp in m_Components.ToArray())
			{
				Comp.Send(Message, Args);
			}
		}


		internal Component Attach(Component Comp)
		{
			Comp.gameObject = this;
			m_Components.Add(Comp);
			if (m_Active)
			{
				Wake(Comp);
			}
			return Comp;
		}


		// Awake once, when the object is first active, then OnEnable if enabled
		static void Wake(Component Comp)
		{
			if (!Comp.m_Awoken)
			{
				Comp.m_Awoken = true;
				Comp.Send("Awake");
			}
			if (Comp is Behaviour Be && Be.enabled)
			{
				Comp.Send("OnEnable");
			}
		}
	}


	public class Transform : Component
	{
		public Vector3 position, localEulerAngles, localScale = Vector3.one;


		public Vector3 forward
		{
			get { return Rotate(new Vector3(0, 0, 1)); }
		}


		public Vector3 right
		{
			get { return Rotate(new Vector3(1, 0, 0)); }
		}


		// Unity's Euler order: around Z, then X, then Y
		Vector3 Rotate(Vector3 V)
		{
			var E = localEulerAngles * (MathF.PI / 180);
			float Cx = MathF.Cos(E.x), Sx = MathF.Sin(E.x), Cy = MathF.Cos(E.y), Sy = MathF.Sin(E.y), Cz = MathF.Cos(E.z), Sz = MathF.Sin(E.z);
			V = new Vector3(V.x * Cz - V.y * Sz, V.x * Sz + V.y * Cz, V.z);
			V = new Vector3(V.x, V.y * Cx - V.z * Sx, V.y * Sx + V.z * Cx);
			return new Vector3(V.x * Cy + V.z * Sy, V.y, V.z * Cy - V.x * Sy);
		}
	}


	// A box at its object's position, sized by its local scale
	public class Collider : Component
	{
		public Vector3 ClosestPoint(Vector3 Point)
		{
			Vector3 Min = transform.position - transform.localScale / 2, Max = transform.position + transform.localScale / 2;
			return new Vector3(Math.Clamp(Point.x, Min.x, Max.x), Math.Clamp(Point.y, Min.y, Max.y), Math.Clamp(Point.z, Min.z, Max.z));
		}
	}
}
