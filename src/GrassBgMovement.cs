/*
 * Scrolls two ground tiles left by -7 times the truck's speed over 7000 each frame. When either
 * tile reaches _XCutoffPos it is moved 5.83 units past the other, so the pair repeats without end.
 */
using UnityEngine;

public class GrassBgMovement : MonoBehaviour {

    public Transform _GrassBg1;
    public Transform _GrassBg2;
    public float _XCutoffPos;
    float speed = -7F;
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
            tempspeed = speed * (mTruck.rigidbody.velocity.magnitude /7000);
        }

        // Tile 1 is moved before tile 2 is checked, so if tile 2 jumps in the same frame it uses
        // tile 1's new position.
        if (_GrassBg1.position.x <= _XCutoffPos)
        {
            Vector3 mpos = _GrassBg1.position;
            mpos.x = _GrassBg2.position.x +5.83F;
            _GrassBg1.position = mpos;
        }

        if (_GrassBg2.position.x <= _XCutoffPos)
        {
            Vector3 mpos = _GrassBg2.position;
            mpos.x = _GrassBg1.position.x + 5.83F;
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
