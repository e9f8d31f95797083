/*
 * Deactivates this GameObject as soon as its Start runs.
 */
using UnityEngine;


public class CDeactivateOnStart : MonoBehaviour
{
	void Start()
	{
		gameObject.SetActive(false);
	}
}
