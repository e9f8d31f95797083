using UnityEngine;

// Script to disable ALL graphical element of 3D menu so they don't pollute others menus

public class CMenuObject3d : MonoBehaviour
{
	public bool m_Visible;


	/// <summary>
	/// Must be called every frame to stay shown. Returns true only when it had to re-enable the
	/// object.
	/// </summary>
	public bool SetVisible()
	{
		m_Visible = true;
		if (enabled)
		{
			return false;
		}
		enabled = true;
		gameObject.SetActive(true);
		return true;
	}


	public void Update()
	{
		if (m_Visible)
		{
			// Clearing the flag means one frame without a SetVisible call hides and disables the
			// object.
			m_Visible = false;
			return;
		}
		gameObject.SetActive(false);
		enabled = false;
	}
}
