/*
 * Makes a pickup fly to the truck once touched. A trigger hit turns off its collider and starts
 * the move, and Update waits a short delay, then steps it toward the shared _Truck until it is
 * within one unit, where it is hidden. Leaving the camera's view restores the position, renderer
 * and collider so the pickup can be collected again.
 */
using UnityEngine;

public class ColliderHandler : MonoBehaviour 
{
    /// <summary>
    /// Static and shared by every pickup, so it must be assigned before any pickup moves, because
    /// Update reads its position.
    /// </summary>
    public static Transform _Truck;

    private Vector3 mVec3startPosition;
    private Transform mCollider;

    private float mfSpeed = 35.0f;
    private float mfdelay = 0.25f;
    private float mfTime;

    private bool moveCoin;
    private bool mbEnableUpdate;


    void Awake()
    {
        mCollider = this.transform;
        mVec3startPosition = mCollider.localPosition;    
    }

    void Update()
    {
        if (mbEnableUpdate && moveCoin)
        {
            // With mfdelay at 0.25, a touched pickup holds still for about a quarter second before
            // it starts moving.
            if (mfTime < mfdelay)
            {
                mfTime += Time.deltaTime;
                return;
            }

            if (Vector3.Distance(mCollider.position, _Truck.position) > 1.0f)
            {
                mCollider.position = Vector3.MoveTowards(mCollider.position, _Truck.position, mfSpeed * Time.deltaTime);
            }
            else
            {
                mCollider.renderer.enabled = false;
                moveCoin = false;
            }
        }
    }

    void OnTriggerEnter(Collider Other)
    {
        moveCoin = true;

        mCollider.collider.enabled = false;
    }

    void OnBecameVisible()
    {
        mbEnableUpdate = true;
    }

    void OnBecameInvisible()
    {
        mbEnableUpdate = false;
        moveCoin = false;
        mfTime = 0;

        mCollider.localPosition = mVec3startPosition;
        mCollider.renderer.enabled = true;
        mCollider.collider.enabled = true;
    }
}
