/*
 * Seeds per-car stats into PlayerPrefs on the first launch and exposes static accessors that read
 * and write them. Awake copies the inspector-filled CarProperties array into keys made of a stat
 * prefix plus the CarType name, and marks only RedMonster as On. Other code can then use the
 * static getters and setters without a scene reference. CarOnScreen lives only in memory, while
 * SelectedCar is persisted as an int.
 */
using UnityEngine;
using System;
[Serializable]
public class CarProperties
{
	
	public string _CarName;
	public int _CurFuelCapacity;
	public int _CurBoost;
	public int _CurDamageResistance;
	public int _CurScoreMultiplier;

}
public class InitialCarProperties : MonoBehaviour

{
	public CarProperties[] _CarProperties; 

	static CarType eCarOnScreen;

	void Awake()
	{
		
		// An unset PlayerPrefs string reads back empty, so this branch runs only until the marker
		// is written below; later launches keep whatever stats were saved.
		if(PlayerPrefs.GetString("NFL") == string.Empty)
		{
			PlayerPrefs.SetString("NFL", "LAUNCHED");
			// Index i is cast straight to CarType, so the array needs at least six entries ordered
			// to match the enum, or the lookup throws.
			for(int _Index = 0; _Index < 6; _Index++)
			{
				SetCurFuelCapacity((CarType) (_Index), _CarProperties[_Index]._CurFuelCapacity);
				SetCurDamageResistance((CarType) (_Index), _CarProperties[_Index]._CurDamageResistance);
				SetCurBoostCapacity((CarType) (_Index), _CarProperties[_Index]._CurBoost);
				SetCurScoreMultiplier((CarType) (_Index), _CarProperties[_Index]._CurScoreMultiplier);

			}


			SetCurCarStatus(CarType.RedMonster , "On");
			SetCurCarStatus(CarType.YellowMonster , "Off");
			SetCurCarStatus(CarType.GreenMonster , "Off");
			SetCurCarStatus(CarType.BlueMonster , "Off");
			SetCurCarStatus(CarType.BlueMonster1 , "Off");
			SetCurCarStatus(CarType.BlueMonster2 , "Off");


		}
	}


	#region setters and getters

	public static void SetCurFuelCapacity(CarType pecarType, int pfval)
	{
		// The key uses the enum name, e.g. CarType.RedMonster gives CurFuelCapacityRedMonster;
		// every accessor below builds its key the same way.
		PlayerPrefs.SetInt("CurFuelCapacity" + pecarType, pfval);
	}

	public static int GetCurFuelCapacity(CarType pecarType)
	{
		// Returns 0 for a car whose key was never written.
		return PlayerPrefs.GetInt("CurFuelCapacity" + pecarType);
	}

	public static void SetCurDamageResistance(CarType pecarType, int pfval)
	{
		PlayerPrefs.SetInt("CurDamageResistance" + pecarType, pfval);
	}
	
	public static int GetCurDamageResistance(CarType pecarType)
	{
		return PlayerPrefs.GetInt("CurDamageResistance" + pecarType);
	}

	public static void SetCurBoostCapacity(CarType pecarType, int pfval)
	{
		PlayerPrefs.SetInt("CurBoostCapacity" + pecarType, pfval);
	}
	
	public static int GetCurBoostCapacity(CarType pecarType)
	{
		return PlayerPrefs.GetInt("CurBoostCapacity" + pecarType);
	}

	public static void SetCurScoreMultiplier(CarType pecarType, int pfval)
	{
		PlayerPrefs.SetInt("CurScoreMultiplier" + pecarType, pfval);
	}
	
	public static int GetCurScoreMultiplier(CarType pecarType)
	{
		return PlayerPrefs.GetInt("CurScoreMultiplier" + pecarType);
	}

	public static void SetCurCarStatus(CarType pecarType, string pstrStatus)
	{
		PlayerPrefs.SetString("CurCarStatus" + pecarType, pstrStatus);
	}
	
	public static string GetCurCarStatus(CarType pecarType)
	{
		return PlayerPrefs.GetString("CurCarStatus" + pecarType);
	}

	public static void SetCarEquipStatus(CarType pecarType, string pstrStatus)
	{
		PlayerPrefs.SetString("CarEquipStatus" + pecarType, pstrStatus);
	}
	
	public static string GetCarEquipStatus(CarType pecarType)
	{
		return PlayerPrefs.GetString("CarEquipStatus" + pecarType);
	}
	 
	#endregion

	#region car on screen

	public static CarType CarOnScreen
	{
		get {return eCarOnScreen;} set {eCarOnScreen = value;}
	}

	#endregion

	#region selected car

	public static CarType SelectedCar
	{
		get {return (CarType) PlayerPrefs.GetInt("SelectedCar");} set {PlayerPrefs.SetInt("SelectedCar", (int)value);}
	}
	
	#endregion

}
