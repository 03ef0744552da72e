/*
 * Holds each car's stats and upgrade levels and saves them as a JSON array in PlayerPrefs under
 * "CarsData". When the stored string is empty, Init writes the values set in the inspector.
 * Otherwise it loads each car's fields from the stored array by index. UpdateDataInSystem rewrites
 * the whole array from the current list. Every value is stored as a string and read back with
 * bool, float or int parsing. _Name, _CarBody and _CarTexture are never saved, so they always keep
 * their inspector values.
 */
using UnityEngine;
using System.Collections.Generic;
using CJSON;

[System.Serializable]
public class Car
{
    public string _Name;
    public GameObject _CarBody;
    public Texture2D _CarTexture;
    public bool _IsAvailable;
    public float _DamageResistance;
    public float _FuelCapacity;

    public int _DamageResistanceUpgrade;
    public int _FuelCapacityUpgrade;
    public int _DamageResistanceUpgradeCost;
    public int _FuelUpgradeCost;
    public int _UnlockCost;

    public float FinalDamageResistance
    {
        get
        {
            // The base value is multiplied by the upgrade level, so level 0 gives 0 and a base of
            // 2 at level 3 gives 6.
            return _DamageResistance * _DamageResistanceUpgrade;
        }
    }

    public float FinalFuelCapacityUpgrade
    {
        get
        {
            return _FuelCapacity * _FuelCapacityUpgrade;
        }
    }

    public int FuelCapacityUpgrade
    {
        get
        {
            return _FuelCapacityUpgrade;
        }
        set
        {
            _FuelCapacityUpgrade = value;
        }
    }

    public int DamageResistanceUpgrade
    {
        get
        {
            return _DamageResistanceUpgrade;
        }
        set
        {
            _DamageResistanceUpgrade = value;
        }
    }
}

[System.Serializable]
public class CarManager
{
    /// <summary>
    /// The position of each car in this list is the index it is saved and loaded under.
    /// </summary>
    public List<Car> _Cars;

    string tStr = string.Empty;

    JSONObject mCarsData;

    public void Init()
    {
        // A missing key and a key saved as an empty string are both treated as a first run.
        if (PlayerPrefs.GetString("CarsData") == string.Empty)
        {
            mCarsData = new JSONObject(JSONObject.Type.ARRAY);

            for (int i = 0; i < _Cars.Count; i++)
            {
                JSONObject mCar = new JSONObject(JSONObject.Type.OBJECT);
                // Joining a bool with string.Empty gives "True" or "False", the forms bool.Parse
                // accepts.
                mCar.AddField("_IsAvailable", _Cars[i]._IsAvailable + string.Empty);
                mCar.AddField("_FuelCapacity", _Cars[i]._FuelCapacity + string.Empty);
                mCar.AddField("_FuelCapacityUpgrade", _Cars[i]._FuelCapacityUpgrade + string.Empty);
                mCar.AddField("_DamageResistance", _Cars[i]._DamageResistance + string.Empty);
                mCar.AddField("_DamageResistanceUpgrade", _Cars[i]._DamageResistanceUpgrade + string.Empty);
                mCar.AddField("_FuelUpgradeCost", _Cars[i]._FuelUpgradeCost + string.Empty);
                mCar.AddField("_DamageResistanceUpgradeCost", _Cars[i]._DamageResistanceUpgradeCost + string.Empty);
                mCar.AddField("_UnlockCost", _Cars[i]._UnlockCost + string.Empty);
                mCarsData.list.Add(mCar);
            }
            // On the first run the data is saved only here; later changes reach storage only
            // through UpdateDataInSystem.
            PlayerPrefs.SetString("CarsData", mCarsData.print());
        }
        else
        {
            mCarsData = new JSONObject(PlayerPrefs.GetString("CarsData"));
            // Fields are read by position for each car in _Cars. A stored array with fewer entries
            // than the list makes list[i] fail, and any extra stored entries are ignored.
            for (int i = 0; i < _Cars.Count; i++)
            {
                tStr = mCarsData.list[i].GetField("_IsAvailable").ToString();
                _Cars[i]._IsAvailable = bool.Parse(tStr);

                tStr = mCarsData.list[i].GetField("_FuelCapacity").ToString();
                _Cars[i]._FuelCapacity = float.Parse(tStr);

                tStr = mCarsData.list[i].GetField("_FuelCapacityUpgrade").ToString();
                _Cars[i]._FuelCapacityUpgrade = int.Parse(tStr);

                tStr = mCarsData.list[i].GetField("_DamageResistance").ToString();
                _Cars[i]._DamageResistance = float.Parse(tStr);

                tStr = mCarsData.list[i].GetField("_DamageResistanceUpgrade").ToString();
                _Cars[i]._DamageResistanceUpgrade = int.Parse(tStr);

                tStr = mCarsData.list[i].GetField("_DamageResistanceUpgradeCost").ToString();
                _Cars[i]._DamageResistanceUpgradeCost = int.Parse(tStr);

                tStr = mCarsData.list[i].GetField("_FuelUpgradeCost").ToString();
                _Cars[i]._FuelUpgradeCost = int.Parse(tStr);

                tStr = mCarsData.list[i].GetField("_UnlockCost").ToString();
                _Cars[i]._UnlockCost = int.Parse(tStr);

            }
        }

    }

    public void UpdateDataInSystem()
    {
        // Builds a new array on every call, with the same field layout as Init's first-run branch,
        // so each save fully replaces the last one.
        mCarsData = new JSONObject(JSONObject.Type.ARRAY);
        for (int i = 0; i < _Cars.Count; i++)
        {
            JSONObject mCar = new JSONObject(JSONObject.Type.OBJECT);
            mCar.AddField("_IsAvailable", _Cars[i]._IsAvailable + string.Empty);
            mCar.AddField("_FuelCapacity", _Cars[i]._FuelCapacity + string.Empty);
            mCar.AddField("_FuelCapacityUpgrade", _Cars[i]._FuelCapacityUpgrade + string.Empty);
            mCar.AddField("_DamageResistance", _Cars[i]._DamageResistance + string.Empty);
            mCar.AddField("_DamageResistanceUpgrade", _Cars[i]._DamageResistanceUpgrade + string.Empty);
            mCar.AddField("_FuelUpgradeCost", _Cars[i]._FuelUpgradeCost + string.Empty);
            mCar.AddField("_DamageResistanceUpgradeCost", _Cars[i]._DamageResistanceUpgradeCost + string.Empty);
            mCar.AddField("_UnlockCost", _Cars[i]._UnlockCost + string.Empty);
            mCarsData.list.Add(mCar);
        }
        PlayerPrefs.SetString("CarsData", mCarsData.print());
    }
}
