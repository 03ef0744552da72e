/*
 * Moves this object along x at a rate set by the assigned truck's speed, starting from the
 * position recorded in Start. Nothing moves until AssinTruckRef supplies a truck.
 */
using UnityEngine;

public class BgcameraMovement : MonoBehaviour
{
    public static BgcameraMovement instance;
    Vector3 temp;
    public GameObject bgPrefab;

    Transform mTruck;

    public GameObject _bg;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        temp = this.transform.position;
    }

    // Update is called once per frame
    void Update()
    {



        if (mTruck != null)
        {
            // A speed of 200 adds 0.01 units per frame, and the amount does not depend on frame
            // time.
            temp.x += mTruck.rigidbody.velocity.magnitude / 20000f;
            this.transform.position = temp;
        }
            




    }

    public void AssinTruckRef(Transform pTruck)
    {
        mTruck = pTruck;
    }


}
