/*
 * Scrolls two background tiles left at a rate set by the assigned truck's speed. When either tile
 * passes _XCutoffPos it is moved 10.1 units past the other, so the pair repeats without end. Until
 * AssinTruckRef is called the step stays zero.
 */
using UnityEngine;

public class CloudsMovement : MonoBehaviour {

    public Transform _GrassBg1;
    public Transform _GrassBg2;
    public float _XCutoffPos;
    float speed = -1F;
    Vector3 temp1;
    Vector3 temp2;
    Transform mTruck;
    float tempspeed;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if(mTruck != null)
        {
            // At speed 70 the step is -1 * 70 / 7000 = -0.01 units per frame, whatever the frame
            // time.
            tempspeed = speed * (mTruck.rigidbody.velocity.magnitude /7000);
        }

        if (_GrassBg1.position.x <= _XCutoffPos)
        {
            Vector3 mpos = _GrassBg1.position;
            mpos.x = _GrassBg2.position.x + 10.1F;
            _GrassBg1.position = mpos;
        }

        if (_GrassBg2.position.x <= _XCutoffPos)
        {
            Vector3 mpos = _GrassBg2.position;
            mpos.x = _GrassBg1.position.x + 10.1F;
            _GrassBg2.position = mpos;
        }


        temp1 = _GrassBg1.position;
        temp2 = _GrassBg2.position;
        temp1.x += tempspeed;
        temp2.x += tempspeed;
        _GrassBg1.position = temp1;
        _GrassBg2.position = temp2;
    }

    public void AssinTruckRef(Transform pTruck)
    {
        mTruck = pTruck;
    }
}
