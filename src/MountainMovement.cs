/*
 * Scrolls two mountain tiles left by -3 times the truck's speed over 7000 each frame. When either
 * tile reaches _XCutoffPos it is moved 6.9 units past the other to keep the strip unbroken.
 */
using UnityEngine;

public class MountainMovement : MonoBehaviour {
    public Transform _GrassBg1;
    public Transform _GrassBg2;
    public float _XCutoffPos;
    float speed = -3F;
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
            // At speed 70 this gives -3 * 70 / 7000 = -0.03 units per frame. If the truck becomes
            // null, the last step keeps being applied.
            tempspeed = speed  * (mTruck.rigidbody.velocity.magnitude /7000);
        }

        if (_GrassBg1.position.x <= _XCutoffPos)
        {
            Vector3 mpos = _GrassBg1.position;
            mpos.x = _GrassBg2.position.x + 6.9F;
            _GrassBg1.position = mpos;
        }

        if (_GrassBg2.position.x <= _XCutoffPos)
        {
            Vector3 mpos = _GrassBg2.position;
            mpos.x = _GrassBg1.position.x + 6.9F;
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
