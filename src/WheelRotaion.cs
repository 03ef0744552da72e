using UnityEngine;

public class WheelRotaion : MonoBehaviour {

	bool mbrotateWindFan;
	float mfSpeed;
	
	// Use this for initialization
	void Start () {
		// Integer Range, so the speed is 30 to 39 degrees per second.
		mfSpeed = Random.Range(30,40);
		mbrotateWindFan = false;
	}	
	// Update is called once per frame
	void Update () {
			// Spins only while a camera sees the renderer.
			if(mbrotateWindFan){
			transform.Rotate(Vector3.forward * Time.deltaTime * mfSpeed);
		}
	}
	
	void OnBecameVisible()
	{
		mbrotateWindFan = true;
	}
	
	void OnBecameInvisible()
	{
		mbrotateWindFan = false;
	}
}
