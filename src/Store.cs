using UnityEngine;
using System;
/// <summary>
/// Store object will define all the property of store item..
/// </summary>
[Serializable]
public class Store 
{
	#region FIELDS

	/// <summary>
	/// contains the coin value in store..
	/// </summary>
	public int _CoinValue;
	
	/// <summary>
	/// contains the purchase cost of store item..
	/// </summary>
	public float _PurchaseCost;
	
	#endregion
}
