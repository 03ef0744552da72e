/*
 * Follows a target with an orthographic camera whose position is smoothed and whose height, depth
 * and zoom all grow with the target's y. It also measures the highest point the target reaches
 * after a recorded takeoff. Setting TakeOffPosition resets the running peak to the takeoff height.
 * Update then raises the peak until the target's y stops rising, and at that point MaxDistance
 * becomes the peak minus the takeoff height. To start a new measurement, MaxDistanceFound must be
 * set false. SetCamera snaps position and zoom with no smoothing.
 */
using UnityEngine;

public class CameraFallow : MonoBehaviour
{
    public LayerMask _Layer;
    public Transform _TargetObject;
    public bool _SmoothFallow;
    public Vector3 _CameraOffset = Vector3.zero;

    public Transform _PathCamera;


    Vector3 mprevPosition;
    Vector3 mcurrentVelocity = new Vector3(1F, 1F, 1F);

    Transform mcurrentObject;

    RaycastHit mHit;

    float mfHitDistance;
    float mfMaxDistance;
    float mfCarTakeOffPosition;
    float mfCurPosition;
    float mfmaxSpeed = 0.03f ;

    bool mbMaxDistanceIsFound;

    public static CameraFallow _CameraFallow = null;

    Vector3 temp;

    float mfOrthoGraphicSize;

    void Start()
    {
        _CameraFallow = this;
        mcurrentObject = transform;
        mprevPosition = mcurrentObject.position;
    }

    void Update()
    {
        if (_TargetObject == null)
        {
            return;
        }
        
       

        if (!mbMaxDistanceIsFound)
        {
            // A frame where y does not rise, including one where it stays equal, ends the search,
            // so a target that holds level is taken as being at its peak.
            if (mfCurPosition < _TargetObject.position.y)
            {
                mfCurPosition = _TargetObject.position.y;
            }
            else
            {
				mbMaxDistanceIsFound = true;
				mfMaxDistance = mfCurPosition - mfCarTakeOffPosition;
			}
        }
    }

    void LateUpdate()
    {
        if (_TargetObject != null)
        {
            // Camera y is the target's y divided by 1.8 and camera z is minus the absolute y. At
            // target y 9 the camera sits at y 5 and z -9 before the offset, so it pulls back as
            // the target climbs.
            Vector3 mTargetPosition = new Vector3(_TargetObject.position.x, _TargetObject.position.y / 1.8f,
                 -Mathf.Abs(_TargetObject.position.y)) + _CameraOffset;
           
            
                mprevPosition = Vector3.SmoothDamp(mprevPosition, mTargetPosition, ref mcurrentVelocity, mfmaxSpeed  );
                mcurrentObject.position = mprevPosition;


            // At camera y 3 this gives 3 * 7 / 1.5 = 14. The size is clamped to the range 7 to
            // 15.5, and the camera's actual size moves toward it by at most 3 per second.
            mfOrthoGraphicSize = transform.position.y * 7F / 1.5F;
            if (mfOrthoGraphicSize >= 15.5f)
            {
                mfOrthoGraphicSize = 15.5f;
            }

            if (mfOrthoGraphicSize <= 7f)
            {
                mfOrthoGraphicSize = 7f;
            }

            transform.camera.orthographicSize = Mathf.MoveTowards(transform.camera.orthographicSize,
                                                                    mfOrthoGraphicSize, 3f * Time.deltaTime);

            

           
        }
    }

    public float MaxDistance
    {
        get
        {
            return mfMaxDistance;
        }

        set
        {
            mfMaxDistance = value;
        }
    }

	public bool MaxDistanceFound
	{
		set{
			mbMaxDistanceIsFound = value; 
		}
	}

    public float TakeOffPosition
    {
        get
        {
            return mfCarTakeOffPosition;
        }
        set
        {
            mfCarTakeOffPosition = value;
            mfCurPosition = mfCarTakeOffPosition;
        }
    }

    public void SetCamera()
    {
        Vector3 mTargetPosition = new Vector3(_TargetObject.position.x, _TargetObject.position.y / 1.8f,
                 -Mathf.Abs(_TargetObject.position.y)) + _CameraOffset;

        mprevPosition = mTargetPosition;
        mcurrentObject.position = mTargetPosition;
        transform.camera.orthographicSize = 7;
    }
}
