/*
 * While the game is not over, each trigger entry logs and starts the car controller's InitialSpeed
 * coroutine with 5.
 */
using UnityEngine;

public class BodyCollision : MonoBehaviour {
  
	void Start () {
        
	}


    void OnCollisionEnter(Collision other)
    {
    }
    void OnTriggerEnter()
    {

        if (!DataHadler.GameOver)
        {
            Debug.Log("COLLIDE");
            StartCoroutine(CarController._ScrCarController.InitialSpeed(5));
        }
    }
}
