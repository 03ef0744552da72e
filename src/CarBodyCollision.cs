/*
 * Handles the car's collision effects. When a "Path" collider hits a part of this object tagged
 * "CarBody", a fixed damage amount comes off DataHadler.TruckHealth and the game may be set over.
 * Trigger contacts knock "Box" objects loose, and a "Path" trigger ends the game at once. Start
 * works out the damage per hit from the car property's damage resistance and sets the body
 * material's cutoff from the coin count. Coroutines here pull a coin toward the car and give the
 * car a pull-back followed by an outward impulse.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CarBodyCollision : MissionHandler {

    private static CarBodyCollision mScrCarBodyCollisionInstance = null;

    public LayerMask _Ignorelayer;

    public Transform _DestinationObj;

    Transform mCar;
    public Transform mCarBody;
    float mfResistanceFactor = 0.05f;
    float mfDamageFactor;

    CarController mScrCarControllerInstance;

    CarProperty mScrCarPropInstance;

    bool mbCollsion;

    int micoinCount;
    int miCoinCountForHealth;
    float mfPercent;

    float speed = 35f;

    // Use this for initialization
    void Start () {

        mCar = transform;
        mScrCarControllerInstance = CarController.Inctance;
        mScrCarPropInstance = mScrCarControllerInstance.CarPropInstance;
        // Each resistance point above 1 takes 5% off the damage per hit. Resistance 3 gives 1 -
        // 0.05 * 2 = 0.9 health lost per hit, out of a full 1.
        mfDamageFactor = 1f - (mfResistanceFactor * (mScrCarPropInstance.DamageResistance - 1f));

        SetRenderCutOff();
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.contacts.Length > 0)
        {
            if (other.collider.CompareTag("Path") && other.contacts[0].thisCollider.CompareTag("CarBody"))
            {
                DataHadler.TruckHealth -= mfDamageFactor;
                // Clamping keeps health between 0 and 1, so the exact comparison with zero below
                // can detect a car that is destroyed.
                DataHadler.TruckHealth = Mathf.Clamp01(DataHadler.TruckHealth);

                if (DataHadler.TruckHealth == 0f)
                {
                    DataHadler.GameOver = true;
                }

                // A contact more than 0.4 units above this object's local origin ends the game,
                // whatever health is left.
                if (transform.InverseTransformPoint(other.contacts[0].point).y > .4f)
                {
                    DataHadler.GameOver = true;
                }
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        switch( other.tag )
        {
            case "Box1":
            other.rigidbody.isKinematic = false;
            other.rigidbody.AddExplosionForce(100F, other.transform.position, 0.1F, 0.1F);
            break;

            case "Box2":
            other.rigidbody.isKinematic = false;
            other.rigidbody.AddExplosionForce(100F, other.transform.position, 0.1F, 0.1F);
            break;

            case "Box3":
            other.rigidbody.isKinematic = false;
            other.rigidbody.AddExplosionForce(100F, other.transform.position, 0.1F, 0.1F);
            break;

            case "Coin":
            break;

            case "Path":
            DataHadler.GameOver = true;
            break;
        }
    }

    IEnumerator MoveTowardsCar(Transform pCoin)
    {
        yield return new WaitForSeconds(0.25f);
        // After a quarter-second delay the coin moves at 35 units per second. Once it is within 1
        // unit it is only hidden, and its object stays active.
        while (Vector3.Distance(pCoin.position, mCar.position) > 1f)
        {
            pCoin.position = Vector3.MoveTowards(pCoin.position, mCar.position, speed * Time.deltaTime);
            yield return null;
        }

        pCoin.renderer.enabled = false;
    }



    IEnumerator Move()
    {
        int i = 0;
        // A zero-radius explosion with a negative force pulls the body inward. Five frames later a
        // larger outward impulse follows. Random.Range(0, 2) returns 0 or 1, so on about half of
        // the runs it also adds spin around z.
        rigidbody.AddExplosionForce(-2f, rigidbody.position, 0f, 0f, ForceMode.VelocityChange);
        while (i < 5)
        {
            yield return null;
            i++;
        }


        rigidbody.AddExplosionForce(8f, rigidbody.position, 0f, 0f, ForceMode.VelocityChange);
        int rand = Random.Range(0, 2);
        if (rand == 0)
        {
            rigidbody.AddTorque(Vector3.forward * 60F, ForceMode.VelocityChange);
        }
        yield return null;
        yield return null;
    }

    public static CarBodyCollision Instance
    {
        get
        {
            return mScrCarBodyCollisionInstance;
        }

        set
        {
            if (mScrCarBodyCollisionInstance == null)
            {
                mScrCarBodyCollisionInstance = value;
            }

        }

    }

    public override void Mission(int rank, int pMission)
    {

    }

    void ResetCarHealth()
    {
        DataHadler.TruckHealth = 1f;
        micoinCount = 0;

        // Finds the collider through the "Car" tag and the child names "BodyCollider" and
        // "Collider", and it throws if any of them is missing.
        mCar = GameObject.FindGameObjectWithTag("Car").transform.FindChild("BodyCollider").FindChild("Collider");
        BoxCollider mCarBoxCollider = mCar.GetComponent<BoxCollider>();
        mCarBoxCollider.size = new Vector3(3.6f, 2.5f, 1f);
        
        StopCoroutine("MoveTowardsCar");

    }

    void SetRenderCutOff()
    {
        // The count is cast to float first so the division keeps its fraction: 25 coins give a
        // cutoff of 1 - 0.5 = 0.5. Because the material is shared, every renderer that uses it
        // changes too.
        mfPercent = (float)micoinCount / 50;
        mCarBody.renderer.sharedMaterial.SetFloat("_Cutoff", 1 - mfPercent);
    }
}
