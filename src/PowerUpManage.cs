/*
 * Serializable record of one power-up's type, effect time, upgrade counts and costs.
 */
using UnityEngine;


[System.Serializable]
public class PowerUp 
{
	public string _Name;
	public PowerUpType _PowerUpType;
	public int _UpgradePerCentage;
	public int _powerUpEffectTime;
	public int _UpgradeCost;
	public int maximumUpgrade;	
	public int currentUpgrade;	
	public int[] _Cost;
}
