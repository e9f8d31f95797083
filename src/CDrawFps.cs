using UnityEngine;

public struct SFps
{
	public float m_UpdateInterval;
	public float m_Count, m_Time;
	public int m_NbFrame;
	bool m_Updated;


	/// <summary>
	/// The interval is in seconds of unscaled time, so pausing through timeScale does not freeze
	/// the reading.
	/// </summary>
	public SFps(float UpdateInterval = 1.5f)
	{
		m_UpdateInterval = UpdateInterval;
		m_Count = m_Time = 0;
		m_NbFrame = 0;
		m_Updated = false;
	}


	// Fps = FrameNb / TotalTime
	public float Get()
	{
		return m_Count;
	}


	public bool Updated()
	{
		return m_Updated;
	}


	public bool Update()
	{
		return Update(Time.unscaledDeltaTime);
	}


	public bool Update(float DeltaTime)
	{
		m_Time += DeltaTime;
		m_NbFrame++;

		// Calc fps every X sec
		if (m_Time >= m_UpdateInterval)
		{
			// Average over the window, e.g. 90 frames in 1.5 s gives 60. Get returns 0 until the
			// first window completes.
			m_Count = m_NbFrame / m_Time;
			m_Time = 0.0f;
			m_NbFrame = 0;
			m_Updated = true;
			return true;
		}
		// Updated is true only on the frame the value was recomputed.
		m_Updated = false;
		return false;
	}
}


public struct SSmoothFps		// Smoothed FPS, but for debug display doesn't work (value diverge)
{
	int m_FrameIndex;		// Current frame index
	float[] m_FrameTime;	// Frames delta time


	/// <summary>
	/// Must be called before Update or Get, since a default struct has no array.
	/// </summary>
	public void Init(int NbSmoothFrame = 10)
	{
		// Create the smooth fps array
		m_FrameTime = new float[NbSmoothFrame];
		m_FrameIndex = 0;
	}


	public float Get()
	{
		float Sum = 0f;
		for (int i = 0; i < m_FrameTime.Length; i++)
		{
			Sum += m_FrameTime[i];
		}
		// Frames over summed delta times, e.g. 10 frames totalling 0.2 s give 50.
		return m_FrameTime.Length / Sum;
	}


	// Should be called every frame as we need to work only with smoothed value
	public void Update(float DeltaTime)
	{
		// Ring buffer: each call overwrites the oldest entry.
		m_FrameTime[m_FrameIndex++] = DeltaTime;
		if (m_FrameIndex >= m_FrameTime.Length)
		{
			m_FrameIndex = 0;
		}
	}
}


public class CDrawFps : MonoBehaviour
{
	internal SFps m_Fps;


	void Start()
	{
		m_Fps = new SFps(1f);
	}


	void Update()
	{
		m_Fps.Update();
	}


	void OnGUI()
	{
		GUI.Box(new Rect(8.0f, 8, 96.0f, 32.0f), m_Fps.Get().ToString("0.0") + "Fps");
	}
}
