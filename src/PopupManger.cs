/*
 * Keeps a list of popup objects created elsewhere and hides, shows or destroys them together; the
 * static instance set in Awake gives other code access.
 */
using UnityEngine;
using System.Collections.Generic;
public class PopupManger : MonoBehaviour {

	public static PopupManger instance;
    public ScreenManager _ScreenManager;
	public ScreenManager _PopUpSubScreen;
	public List<GameObject > mlistcurrentPopUps = new List<GameObject>();
	

	void Awake()
	{
		instance = this;
	}
	void Start()
	{

	}
	
	public void CreatePopUp(PopUpType pePopUptype)
	{
		switch (pePopUptype)
		{

			case PopUpType.HiScore:
				break;

			case PopUpType.None:
				break;
		}
	
	}







	public void AddToList( GameObject  obj)
	{
		mlistcurrentPopUps.Add(obj);
	}

	public void RemoveFromList( GameObject obj)
	{
		mlistcurrentPopUps.Remove(obj);
	}
	/// <summary>
	/// Walks backwards so RemoveAt does not shift entries still to be visited; null entries stay in
	/// the list.
	/// </summary>
	public void CleareList()
	{

		int lenth = mlistcurrentPopUps.Count;
		for (int i = lenth - 1; i >= 0; i--)
		{
			if (mlistcurrentPopUps[i] != null)
			{
				GameObject.Destroy(mlistcurrentPopUps[i]);
				mlistcurrentPopUps.RemoveAt(i);
			}
		}
	}
	/// <summary>
	/// Only direct children move to the Hide layer; the popup root and deeper descendants keep
	/// their layers.
	/// </summary>
	public void HidePopUp()
	{
		int lenth = mlistcurrentPopUps.Count;
		for (int i = 0; i < lenth; i++)
		{
			if (mlistcurrentPopUps[i] != null)
			{
				foreach( Transform obj in mlistcurrentPopUps[i].transform )
				{
					obj.gameObject.layer = LayerMask.NameToLayer("Hide");
				}
			}
		}
	}


	/// <summary>
	/// Puts direct children back on Default, whatever layer they had before hiding.
	/// </summary>
	public void ShowPopUp()
	{
		int lenth = mlistcurrentPopUps.Count;
		for (int i = 0; i < lenth; i++)
		{
			if (mlistcurrentPopUps[i] != null)
			{
				foreach( Transform obj in mlistcurrentPopUps[i].transform )
				{
					obj.gameObject.layer = LayerMask.NameToLayer("Default");
				}
			}
		}
	}

	/// <summary>
	/// Forwards to _ScreenManager, which must be assigned.
	/// </summary>
	public void EnableInput(bool istrue)
	{
		if(istrue)
			_ScreenManager.EnableInput();
		else
			_ScreenManager.DisableInput();
	}
}
