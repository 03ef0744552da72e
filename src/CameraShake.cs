/*
 * The ShakeCamera coroutine jitters the z component of this object's rotation each frame by a
 * random amount. The range starts at ShakeIntensity and shrinks by ShakeDecay every frame, and
 * when it runs out the rotation captured at the start is restored. With the defaults, 0.12 /
 * 0.0045 gives about 27 frames of shaking. The Max properties return fixed copies of the default
 * intensity and decay, plus a height value.
 */
using UnityEngine;
using System.Collections;

public class CameraShake : MonoBehaviour {

    Quaternion mOriginRotation;
    float mfshake_decay = 0.0045F;
    float mfshake_intensity = 0.120F;
    float mfMaxShakeDecay = 0.0045F;
    float mfMaxShakeIntensity = 0.120F;

    float mfMaxHieght = 10f;

    public static CameraShake _CameraShake = null;

    void Start()
    {
        _CameraShake = this;
    }

    public IEnumerator ShakeCamera()
    {
        Transform ShakingObject = transform;
        mOriginRotation = transform.rotation;

        float fshake_intensity = mfshake_intensity;

        while (fshake_intensity > 0F)
        {
            // The quaternion components are set directly and not normalized, with y taken from the
            // current rotation and not from the captured one.
            ShakingObject.rotation = new Quaternion((mOriginRotation.x), ShakingObject.rotation.y,
                (mOriginRotation.z + Random.Range(-fshake_intensity, fshake_intensity) * .2F),
                (mOriginRotation.w));
            // The loop ends only when the decay is positive; with a decay of zero or less it never
            // ends.
            fshake_intensity -= mfshake_decay;
            yield return null;
        }


        ShakingObject.rotation = mOriginRotation;
        yield return null;
    }

    public float ShakeDecay
    {
        get
        {
            return mfshake_decay;
        }
        set
        {
            mfshake_decay = value;
        }
    }

    public float ShakeIntensity
    {
        get
        {
            return mfshake_intensity;
        }
        set
        {
            mfshake_intensity = value;
        }
    }

    public float MaxShakeIntensity
    {
        get
        {
            return mfMaxShakeIntensity;
        }
    }

    public float MaxShakeDecay
    {
        get
        {
            return mfMaxShakeDecay;
        }
    }
    
    public float MaxCarHeight
    {
        get
        {
            return mfMaxHieght;
        }
    }
}
