/*
 * Spins the object about its local Y axis at a frame-rate-independent speed.
 */
using UnityEngine;

public class CRotateY : MonoBehaviour
{
	public float m_DegreePerSecond = 0;

	void Update()
	{
		var EulerRotation = transform.localEulerAngles;
		EulerRotation.y += m_DegreePerSecond * Time.deltaTime;
		transform.localEulerAngles = EulerRotation;
	}
}
