/*
 * At Start, spawns m_NbSpawn copies in rows in front of this object, with each row one copy wider
 * than the last.
 */
using UnityEngine;


public class CSpawnMany : MonoBehaviour
{
	public int m_NbSpawn;


	public GameObject m_ObjectToSpawn;

	void Start()
	{
		if (m_ObjectToSpawn == gameObject)
		{
			Debug.LogWarningFormat("Can't spawn object '{0}' as this script is attached to it and thus it'll recursive !\n", gameObject);
			return;
		}
		else if (m_ObjectToSpawn == null)
		{
			Debug.LogWarningFormat("No object to spawn (from '{0}')\n", gameObject);
			return;
		}

		float Step = 3.0f;
		float GapH = 1.0f;

		// 11 -> 66 ; Sum = N(N+1)/2 -> (65*66 or 66*67)/2
		GameObject Master = gameObject;
		int HorizontalCube = 1;
		int NbSpawned = 0;
		while (NbSpawned < m_NbSpawn)
		{
			// Each row begins half its width to the left. A row of 3 starts at -1.5 and places
			// copies at -1.5, -0.5 and 0.5, and each row sits one unit further forward, starting 3
			// units out.
			Vector3 StartPos = Master.transform.position + Master.transform.forward * Step - Master.transform.right * GapH * HorizontalCube/2;

			// Stops mid-row once m_NbSpawn is reached, so 4 spawns fill rows of 1 and 2 and then 1
			// copy of the third row.
			for (int i = 0; i < HorizontalCube && NbSpawned < m_NbSpawn; i++, NbSpawned++)
			{
				Instantiate(m_ObjectToSpawn, StartPos, Quaternion.identity);
				StartPos += Master.transform.right * GapH;
			}
			Step += 1;
			HorizontalCube += 1;
		}
	}
}
