using UnityEngine;

/// <summary>
/// Screen with no items of its own. It only sets up through Init.
/// </summary>
public class EmptyscreenManager : GUIItemsManager {

	// Use this for initialization
	void Start () {
	Init ();	
	}
	
	}
