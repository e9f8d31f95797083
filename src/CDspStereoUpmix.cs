using UnityEngine;

/*	Script to allow designer to change 2 channels stereo to 6 channels surround
	based on the following advice :

	"The best way to downmix is using different gains (General, Back downmix, Center downmix, LFE gain, Stereo Gain AND NO Decorelation

	General : 2dB
	Back downmix surround : 2dB
	Center downmix (mid-side) : -4.8db = 0.5
	LFE : -14db = 0.2
	Additional stereo gain : 0dB

	I'm a bit suspicious about center downmix because we mostly use -3db for VAD dialogue downmixing but each stereo track has a different mid-side mix, so they probably all applied different gains.
	Please replace center downmix by 0.5 because it will sound completely different if you do VAD."	*/

public class CDspStereoUpmix : MonoBehaviour
{
	public float						m_GlobalScale	= 0.9f;		// was : 1				; Now 0.9 so we don't clip when most of the content is in caller (centre) channel
	public float						m_BackScale		= 0.9f;		// was : 0.5			; to compensate m_GlobalScale change
	public float						m_CenterScale	= 0.5f;		// was : 0.3333 (0.3f)	; 
	public float						m_BassScale		= 0.5f;		// was : 0			; 
	public float						m_StereoScale	= 1f;		// was : 1			; 


	enum EChannel4
	{
		e_Left		= 0,
		e_Right		= 1,
		e_BackLeft	= 2,
		e_BackRight	= 3,
	};


	enum EChannel5
	{
		e_Left		= 0,
		e_Right		= 1,
		e_Center	= 2,
		e_BackLeft	= 3,
		e_BackRight	= 4,
	};


	enum EChannel6
	{
		e_Left		= 0,
		e_Right		= 1,
		e_Center	= 2,
		e_Bass		= 3,
		e_BackLeft	= 4,
		e_BackRight	= 5,
	};


	/// <summary>
	/// Data is interleaved, NbChannel samples per frame. Only the first two channels of each frame
	/// are read as the stereo source; the rest are overwritten.
	/// </summary>
	void OnAudioFilterRead(float[] Data, int NbChannel)
	{
		// Tested from the widest layout down, so 6 or more channels take this branch. Channels
		// beyond index 5 are left as they arrive.
		if (NbChannel >= 6)
		{
			// at SampleIndex*NbChannelSpeaker are the LEFT and RIGHT's 32 bit float speaker PCM values
			for (int i = 0; i < Data.Length; i += NbChannel)
			{
				// Apply Scale to Data
				Data[i + (int)EChannel6.e_Left] *= m_GlobalScale;
				// Front channels are scaled first, so center and back derive from scaled values:
				// left 1.0 gives 0.9 front and 0.81 back.
				Data[i + (int)EChannel6.e_Right] *= m_GlobalScale;

				// Data[i] is the LEFT speaker's 32 bit float (PCM data), Data[i+1] is the RIGHT speaker
				Data[i + (int)EChannel6.e_Center] = (Data[i] + Data[i + 1]) * m_CenterScale;
				// With left and right both 1.0, center is (0.9 + 0.9) * 0.5 = 0.9. Index 3 is not
				// written in this layout.
				Data[i + (int)EChannel6.e_BackLeft] = Data[i] * m_BackScale;
				Data[i + (int)EChannel6.e_BackRight] = Data[i + 1] * m_BackScale;
			}
			return;
		}

		// The 5-channel layout has no bass slot, so back channels move to indices 3 and 4.
		if (NbChannel >= 5)
		{
			// at SampleIndex*NbChannelSpeaker are the LEFT and RIGHT's 32 bit float speaker PCM values
			for (int i = 0; i < Data.Length; i += NbChannel)
			{
				// Apply Scale to Data
				Data[i + (int)EChannel5.e_Left] *= m_GlobalScale;
				Data[i + (int)EChannel5.e_Right] *= m_GlobalScale;

				// Data[i] is the LEFT speaker's 32 bit float (PCM data), Data[i+1] is the RIGHT speaker
				Data[i + (int)EChannel5.e_Center] = (Data[i] + Data[i + 1]) * m_CenterScale;
				Data[i + (int)EChannel5.e_BackLeft] = Data[i] * m_BackScale;
				Data[i + (int)EChannel5.e_BackRight] = Data[i + 1] * m_BackScale;
			}
			return;
		}

		// No center slot here. Fewer than 4 channels pass through unchanged.
		if (NbChannel >= 4)
		{
			// at SampleIndex*NbChannelSpeaker are the LEFT and RIGHT's 32 bit float speaker PCM values
			for (int i = 0; i < Data.Length; i += NbChannel)
			{
				// Apply Scale to Data
				Data[i + (int)EChannel4.e_Left] *= m_GlobalScale;
				Data[i + (int)EChannel4.e_Right] *= m_GlobalScale;

				// Data[i] is the LEFT speaker's 32 bit float (PCM data), Data[i+1] is the RIGHT speaker
				Data[i + (int)EChannel4.e_BackLeft] = Data[i] * m_BackScale;
				Data[i + (int)EChannel4.e_BackRight] = Data[i + 1] * m_BackScale;
			}
		}
	}
}
