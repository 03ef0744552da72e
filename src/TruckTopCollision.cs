/*
 * Ends the run when the truck's top is hit or its health is gone. A trigger on the top sets
 * DataHadler.TruckHealth to 0 and clears CanBeCollide. Update then sees zero health and chooses
 * the ending, and CallGameOver spawns the game-over car, an explosion and the crash popup.
 */
using UnityEngine;
using System.Collections;

public class TruckTopCollision : MonoBehaviour 
{
    bool CanBeCollide = true;

	void OnTriggerEnter()
	{
        if (CanBeCollide)
        {
            CanBeCollide = false;
            if (!DataHadler.GameOver)
            {
                DataHadler.TruckHealth = 0.0f;
            }
        }
	}

    IEnumerator WaitForCollision()
    {
        yield return new WaitForSeconds(1.0f);
        CanBeCollide = true;
    }

    void Update() 
    {
        if (!DataHadler.GameOver && DataHadler.TruckHealth <= 0.0f)
        {
            // CanBeCollide still being true means health hit zero some other way, so the game ends
            // only if ApplyGameOver agrees; after a top hit the truck is stopped and frozen at
            // once.
            if (CanBeCollide)
            {
                if (CarController._ScrCarController.ApplyGameOver())
                {
                    DataHadler.GameOver = true;
                    StartCoroutine(CallGameOver(0.0f));
                }
            }
            else 
            {
                CarController._ScrCarController.mTruck.rigidbody.velocity = Vector3.zero;
                CarController._ScrCarController.mTruck.rigidbody.isKinematic = true;
                DataHadler.GameOver = true;
                StartCoroutine(CallGameOver(0f));
            }
            CanBeCollide = true;
        }
    }

    IEnumerator CallGameOver(float time)
    {
        yield return new WaitForSeconds(time);
        GameManager._gameManagerInstance.GenerateGameOverCar();
        CarController._ScrCarController._TempExplosionPrefab = Instantiate(CarController._ScrCarController._ExplosionPrefab,
        CarController._ScrCarController.transform.position, CarController._ScrCarController._ExplosionPrefab.transform.rotation) as GameObject;

        GameManager._gameManagerInstance._otherScreenManager.LoadScreen("CrashedPopup");
    }
}
