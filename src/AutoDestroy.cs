/*
 * Destroys its own game object 2.5 seconds after Start, using a coroutine that waits first.
 */
using UnityEngine;
using System.Collections;

public class AutoDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
        StartCoroutine(Destroy());
	}


    IEnumerator Destroy()
    {
        yield return new WaitForSeconds(2.5f);

        Destroy(gameObject);

    }
}
