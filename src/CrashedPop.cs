/*
 * Shows a crash popup with a randomly chosen background. One second after its entry animation
 * ends, it opens the Continue screen, increments the revive counter and removes the explosion
 * object once.
 */
using UnityEngine;

public class CrashedPop : GUIItemsManager {
	public static CrashedPop instance;
	float startTime;
	bool isTriger;
	public Texture2D[] CrashTextures;
	public GUITexture CrashBGObject;

	void Awake () {
		instance=this;
		// Random.Range with int bounds excludes the maximum, so any texture index can be picked.
		CrashBGObject.texture=CrashTextures[Random.Range(0,CrashTextures.Length)];
	}
	// Use this for initialization
	void Start () {
		Init ();
	}

	public override void  OnEntryAnimationCompleted ()
	{
		isTriger = true;
		startTime=Time.time;
	}
	public override void  OnSelectedEvent (GUIItem item)
	{
			

	}
	void Update(){
		// Clearing isTriger makes this run once per completed entry animation.
		if (isTriger && Time.time - startTime > 1) {
			GameManager._gameManagerInstance._otherScreenManager.LoadScreen("Continue");
				DataHadler._ReviveNo++;
			Destroy(CarController._ScrCarController._TempExplosionPrefab);
			CarController._ScrCarController._TempExplosionPrefab=null;
		isTriger=false;
		}
	}

}
