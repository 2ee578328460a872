/*
 * Destroys its GameObject destoryTime seconds after Start, fifteen by default.
 */
using UnityEngine;

public class AutoDestroy_longTime : MonoBehaviour {

    public float destoryTime = 15f;
	void Start ()
	{
        Destroy(gameObject, destoryTime);
	}
	
}
