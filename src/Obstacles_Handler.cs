/*
 * Records the starting layout of this object's direct children on Start and restores it on
 * request. Children with a rigidbody keep their position and rotation, children tagged Magnet,
 * Shield or CoinDoubler are only gathered for layer switching, and every other child keeps its
 * position. Reset_Obstacles starts two coroutines that each restore one child per frame, so a
 * reset spans several frames.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Obstacles_Handler : MonoBehaviour {

    /// <summary>
    /// This class is for resetting the obstacles to their initial positions.
    /// </summary>

    private List<Transform> mRigidBody = new List<Transform>();
    private List<Transform> mCollider = new List<Transform>();
    public List<Transform> mPowerUp = new List<Transform>();

    /// <summary>
    /// mPosition and mRotation line up with mRigidBody by index, as mColliderPosition does with
    /// mCollider.
    /// </summary>
    private List<Vector3> mPosition = new List<Vector3>();
    private List<Vector3> mRotation = new List<Vector3>();
    private List<Vector3> mColliderPosition = new List<Vector3>();
    // Use this for initialization
    void Start()
    {
        GetInitialProperty();
    }

    private void GetInitialProperty()
    {
        foreach (Transform childObstacle in transform)
        {
            // The rigidbody test comes first, so a tagged power-up that has a rigidbody is reset
            // as a rigid body instead.
            if (childObstacle.rigidbody)
            {
                mRigidBody.Add(childObstacle);
                mPosition.Add(childObstacle.localPosition);
                // Rotation is stored in world space while position is local.
                mRotation.Add(childObstacle.eulerAngles);
            }
            else if(childObstacle.tag == "Magnet" || childObstacle.tag == "Shield" || childObstacle.tag == "CoinDoubler")
            {
                mPowerUp.Add(childObstacle);
            }
            else
            {
                mCollider.Add(childObstacle);
                mColliderPosition.Add(childObstacle.localPosition);
            }
        }
    }

    IEnumerator ResetColliders()
    {
        for (int i = 0; i < mCollider.Count; i++)
        {
            mCollider[i].gameObject.layer = 12;
            mCollider[i].localPosition = mColliderPosition[i];
            // Coins and fuel pickups also get their handler's moveCollider flag set on reset.
            if (mCollider[i].gameObject.CompareTag("Coin"))
            {
                mCollider[i].GetComponent<CoinCollectionHandler>().moveCollider = true;
            }
            if (mCollider[i].gameObject.CompareTag("Fuel1"))
            {
                mCollider[i].GetComponent<FuelCollectionHandler>().moveCollider = true;
            }
            yield return null;
        }
    }

    IEnumerator ResetRigidBodies()
    {
        for (int i = 0; i < mRigidBody.Count; i++)
        {

            // The body is made kinematic first, so physics does not move it while its pose is
            // restored.
            mRigidBody[i].rigidbody.isKinematic = true;
            mRigidBody[i].localPosition = mPosition[i];
            mRigidBody[i].eulerAngles = mRotation[i];
            yield return null;
        }

    }

    public void Reset_Obstacles()
    {
        StartCoroutine(ResetColliders());
        StartCoroutine(ResetRigidBodies());
    }
    public void DesablePowerUp()
    {
        for (int i = 0; i < mPowerUp.Count; i++)
        {
            mPowerUp[i].gameObject.layer = 17;
        }
    }
    public void EablePowerUp()
    {
        for (int i = 0; i < mPowerUp.Count; i++)
        {
            mPowerUp[i].gameObject.layer = 12;
        }
    }
    /// <summary>
    /// This sets power-ups to layer 0, Unity's default layer.
    /// </summary>
    public void EnableInput()
    {
        for (int i = 0; i < mPowerUp.Count; i++)
        {
            mPowerUp[i].gameObject.layer = 0;
        }
    }
}
