/*
 * Destroys the GameObject it is attached to four seconds after Start.
 */
using UnityEngine;

public class AutoDestroy : MonoBehaviour {
	
	void Start ()
	{
		Destroy(gameObject, 4);
	}
	
}
