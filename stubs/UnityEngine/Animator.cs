// Stands in for the Unity engine's Animator: states played by name, each one clip long; no controller asset is read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public float m_ClipLength = 1;		// Seconds of every state's clip, unless the host sets another
		readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
		string m_State = "", m_Next;		// m_Next is null out of transitions
		float m_Time, m_NextTime, m_Blend, m_BlendDuration;


		public void Play(string State, int Layer, float NormalizedTime)
		{
			PlayInFixedTime(State, Layer, NormalizedTime * m_ClipLength);
		}


		public void PlayInFixedTime(string State, int Layer, float FixedTime)
		{
			m_State = State;
			m_Time = FixedTime;
			m_Next = null;
		}


		public void CrossFadeInFixedTime(string State, float Duration, int Layer, float FixedTime)
		{
			m_Next = State;
			m_NextTime = FixedTime;
			m_Blend = 0;
			m_BlendDuration = Duration;
		}


		public bool IsInTransition(int Layer)
		{
			return m_Next != null;
		}


		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int Layer)
		{
			return new AnimatorStateInfo(m_State, m_Time, m_ClipLength);
		}


		public AnimatorStateInfo GetNextAnimatorStateInfo(int Layer)
		{
			return m_Next != null ? new AnimatorStateInfo(m_Next, m_NextTime, m_ClipLength) : new AnimatorStateInfo();
		}


		public void SetFloat(string Name, float Value)
		{
			m_Floats[Name] = Value;
		}


		public float GetFloat(string Name)
		{
			return m_Floats.GetValueOrDefault(Name);
		}


		// Called by the loop each frame: advances both states and ends a transition whose time is up
		public void Update(float DeltaTime)
		{
			m_Time += DeltaTime;
			if (m_Next != null)
			{
				m_NextTime += DeltaTime;
				m_Blend += DeltaTime;
				if (m_Blend >= m_BlendDuration)
				{
					PlayInFixedTime(m_Next, 0, m_NextTime);
				}
			}
		}
	}


	public struct AnimatorStateInfo
	{
		string m_Name;
		public float normalizedTime, length;


		internal AnimatorStateInfo(string Name, float Time, float Length)
		{
			m_Name = Name;
			normalizedTime = Time / Length;
			length = Length;
		}


		public bool IsName(string Name)
		{
			return Name == m_Name;
		}
	}
}
