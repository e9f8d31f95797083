using UnityEngine;

// This pattern is often used to implement singleton behaviours
// which are kept alive between scenes.
public class CDontDestroyOnLoad : MonoBehaviour
{
	void Awake()
	{
		// Passing the component keeps its whole GameObject, which Unity only honours for root
		// objects.
		DontDestroyOnLoad(this);
	}

}
