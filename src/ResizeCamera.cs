using UnityEngine;

public class ResizeCamera : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		// Half the view height in world units: 1080 pixels gives 5.4, which is 100 pixels per
		// unit.
		camera.orthographicSize=Screen.height/200f;
	}
}
