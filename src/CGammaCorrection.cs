using UnityEngine;

/*
	Class to be define as a post-process filte in <Image Effects> group.
*/

public class CGammaCorrection : MonoBehaviour
{
	public float m_Gamma = 1.0f;
	/// <summary>
	/// Static, so every instance shares one material and each sets its own _Gamma before blitting.
	/// </summary>
	static Material m_GammaMat; // Must be created to mask to 0 and 1 of Pow(X, 1/Gamma)


	void Start()
	{
		// Use default brightness
		if (m_GammaMat == null)
		{
			Set(m_Gamma);
		}
	}


	public void Set(float Gamma)
	{
		// Must be created to mask to 0 and 1 of Pow(X, 1/Gamma)
		if (m_GammaMat == null)
		{
			// The material must exist under Resources and the shader must be included in the
			// build.
			m_GammaMat = Resources.Load("Materials/GammaCorrection") as Material;
			m_GammaMat.shader = Shader.Find("Hidden/GammaCorrection");
		}
		m_Gamma = Gamma;
	}


	/// <summary>
	/// Unity calls this only on a camera. Setting _Gamma every frame makes changes to m_Gamma apply
	/// at once.
	/// </summary>
	void OnRenderImage(RenderTexture Src, RenderTexture Dest)
	{
		// Change Gamma from script, if we want dynamic changes
		m_GammaMat.SetFloat("_Gamma", m_Gamma);

		// Copy source to destination, applying the gamma correction material
		Graphics.Blit(Src, Dest, m_GammaMat);
	}
}
