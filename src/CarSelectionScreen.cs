/*
 * Runs the car selection menu: it shows the current car and whether it is locked, and handles the
 * unlock, fuel upgrade, damage upgrade, settings, sound and play buttons. Button presses arrive in
 * OnSelectedEvent keyed by the item's name. Each handler changes the car index, coin total or car
 * stats held on GameManager and DataHadler, then calls the refresh methods CarSelection,
 * ChangeBarScale, AssignText, ActivateSelectedcarDots and ChkForUpgradeBtnActivation. Each refresh
 * method reads state through GameManager._CarNo, so the index must be updated before they run.
 */
using UnityEngine; using System.Collections;
public class CarSelectionScreen : GUIItemsManager {
	/// <summary>
	/// Set in Awake so other scripts can reach the live screen without a lookup.
	/// </summary>
	public static CarSelectionScreen instance;
	public GUITexture _LockTitle;
	public GUITexture _CoinImage;
	public GUIText _UnlockCostValue;
	public GUITexture _NextCarBtn;
	public GUITexture _PrevCarBtn;
	public GUITexture _PlayBtn;
	public GUITexture _UnlockBtn;
	public GUITexture _BackBtn;
	public GUIText _CoinsValue;
	/// <summary>
	/// Indexed by car number in CarSelection, so it needs one texture per car index that can be
	/// reached.
	/// </summary>
	public Texture2D[] _CarImage;
   public GUITexture CurrentCar;
    public GUITexture _CarTexture;

     bool mbisAnimateCoinText;
     float InitialCoinFontSize;
     float TargetCoinFontSize;

     float tempSize;

	//upgrade difficulty

	public Texture2D _UpgradeTexture;
	public Texture2D _NormalTexture;
	/// <summary>
	/// Five bar slots each; ChangeBarScale writes indices 0 to 4.
	/// </summary>
	public GUITexture[] _FuelUpgrade;
	public GUITexture[] _DamageUpgrade;

	public GUITexture _FuelUpgradeBtn;
	public GUITexture _DamageResistanceUpgradeBtn;
	public Texture2D _DesableUpgradeBtn;
	public Texture2D _enableUpgradeBtn;
	public GUIText _FuelUpgradeCostValue;
	public GUIText _DamageResistanceUpgradeCostValue;
	public GUITexture _FuelCoinImage;
	public GUITexture _DamageCoinImage;
	/// <summary>
	/// One dot per car; ActivateSelectedcarDots fills exactly six entries.
	/// </summary>
	public GUITexture[] _CarSelectedIcon;
	public Texture2D _RedDots;
	public Texture2D _BlueDots;
	public GUITexture _Coinsbtn;
	public GUITexture _PlusImage;

	void Awake () {
		instance=this;
	}
	// Use this for initialization
	void Start () {
		// Runs before the first refresh so the coin button is already hidden or disabled for
		// builds without purchases.
		CustomConditions ();
		if (GameManager._gameManagerInstance._IsRemoveAds) {
			ChangeUiPosition ();
		}

         // The starting coin font size is recorded here; the target is 20 points larger.
         InitialCoinFontSize = _CoinsValue.guiText.fontSize;
         TargetCoinFontSize = InitialCoinFontSize + 20.0f;
		// Init sets up the base GUIItemsManager before any refresh touches the screen's items.
		Init ();
		CarSelection ();
		ChangeBarScale ();
		ChkForUpgradeBtnActivation();
		AssignText ();
		ActivateSelectedcarDots();
		if (GameManager._gameManagerInstance._IsRemoveAds) {
			ChangeUiPosition();
		}
	}

	void Update () {
			checkUserButtonInput ();

		}
	
	public override void OnBackButton ()
	{
		_screenManager.LoadScreen ("MainMenu");
	}
	public override void OnSelectedEvent (GUIItem item)
	{
		// Play rebuilds and activates the game objects for the chosen car, then loads the gameplay
		// screen, sets the coin colour for the car index and finally loads the loading screen.
		if (item.name == "3_PlayBtn") {
			GameManager._gameManagerInstance.DeActivateObjects();
			GameManager._gameManagerInstance.ActivateObjects();
			GameManager._gameManagerInstance.CreateTruck();
			GameManager.ActivateCar();
			_screenManager.LoadScreen ("GamePlay");
			GameManager._gameManagerInstance.ChangeCoinColor(GameManager._gameManagerInstance._CarNo);
			_screenManager.LoadScreen ("LoadingScreen");
		}
		if (item.name == "1_PauseBtn") {
			CarController.Inctance.Pause();
		}
		if (item.name == "3_BackBtn") {
			_screenManager.LoadScreen ("MainMenu");
		}
		if (item.name == "3_NextCarBtn") {
			// The index only moves forward while it is below the last entry of _Cars. With 6 cars,
			// index 4 goes to 5, and at 5 the next check hides the Next button.
			if (GameManager._gameManagerInstance._CarNo<GameManager._gameManagerInstance._Carmanager._Cars.Count-1) {

					GameManager._gameManagerInstance.UpdateCarCounter (1);

			}
			if (GameManager._gameManagerInstance._CarNo==GameManager._gameManagerInstance._Carmanager._Cars.Count-1) {
				_NextCarBtn.gameObject.SetActive(false);
			}
			// After moving forward the index is above zero, so Previous is shown again.
			if (GameManager._gameManagerInstance._CarNo>0) {
				_PrevCarBtn.gameObject.SetActive(true);
			}
			CarSelection ();
			ChangeBarScale ();
			AssignText ();
			ActivateSelectedcarDots();
			ChkForUpgradeBtnActivation();

		}
		if (item.name == "3_PrevCarBtn") {

			// Mirrors the Next handler: the index stops at 0, Next is shown again once the index
			// is below the last car, and Previous is hidden at 0.
			if (GameManager._gameManagerInstance._CarNo!=0) {
					GameManager._gameManagerInstance.UpdateCarCounter(-1);

			}
			if (GameManager._gameManagerInstance._CarNo<GameManager._gameManagerInstance._Carmanager._Cars.Count-1) {
				_NextCarBtn.gameObject.SetActive(true);
			}
			if (GameManager._gameManagerInstance._CarNo==0) {
				_PrevCarBtn.gameObject.SetActive(false);
			}
			CarSelection ();
			ChangeBarScale ();
			AssignText ();
			ActivateSelectedcarDots();
			ChkForUpgradeBtnActivation();

		}
		if (item.name == "3_UnlockBtn") {
			// Unlocking requires the coin total to be at least the car's _UnlockCost. On success
			// the car is marked available, the cost is taken off the total, the car data is saved
			// through UpdateDataInSystem, and the screen and GameManager's unlock records are
			// refreshed.
			if (DataHadler.TotalCoinCollected>=GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._UnlockCost) {
				GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._IsAvailable=true;
				DataHadler.TotalCoinCollected+=-GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._UnlockCost;
				GameManager._gameManagerInstance._Carmanager.UpdateDataInSystem();
				CarSelection();
				AssignText();
				ChkForUpgradeBtnActivation();
				GameManager._gameManagerInstance.SetCarUnLock(GameManager._gameManagerInstance._CarNo);
				GameManager._gameManagerInstance.RetriveCarUnlockingCondition();
			} else {
				// Without enough coins, builds that sell coins open the Store and reset tempSize
				// to the starting font size. Any other build shows the "UDontHaveCoins" popup.
				if(ExternalInterfaceHandler.Instance.BuildType==eEXTERNAL_Build_Type.Free ||ExternalInterfaceHandler.Instance.BuildType==eEXTERNAL_Build_Type.Premium || ExternalInterfaceHandler.Instance.BuildType==eEXTERNAL_Build_Type.CustomWithIAP || ExternalInterfaceHandler.Instance.BuildType==eEXTERNAL_Build_Type.FreeWithAlphonso){
					GameManager._gameManagerInstance._otherScreenManager.LoadScreen("Store");
					tempSize=InitialCoinFontSize;
				}else{
					GameManager._gameManagerInstance._popUpScreen.LoadScreen ("UDontHaveCoins");
				}
			}
		}
		if (item.name == "1_FreeCoinsBtn") {
			GameManager._gameManagerInstance._otherScreenManager.LoadScreen("Store");
			// While the Store is open, the play button's scale effect is stopped, the coin widgets
			// move to fixed spots and this screen's input is turned off. ChangeCoinsBtnPos(true)
			// restores the positions and the scale effect.
			_PlayBtn.GetComponent<PostEntryScale>().enabled=false;
			ChangeCoinsBtnPos(false);
			_screenManager.DisableInput();
		}
		if (item.name == "Sound_on") {
			// The "Music" preference is stored as 0 when the Sound_on item is pressed and 1 for
			// Sound_off, together with the matching PlayMusic call.
			PlayerPrefs.SetInt("Music", 0);
			AudioManager.instance.PlayMusic(false);
		}
		if (item.name == "Sound_off") {
			PlayerPrefs.SetInt("Music", 1);
			AudioManager.instance.PlayMusic(true);
		}
		if (item.name == "3_SettingsBtn") {
			// One build type opens a different settings screen; all others use "Settings".
			GameManager._gameManagerInstance._otherScreenManager.LoadScreen(ExternalInterfaceHandler.Instance.BuildType != eEXTERNAL_Build_Type.FreeWithAlphonso ? "Settings" : "SettingsAlphanso");
		}
		if (item.name == "2_FuelUpgradeBtn") {
			// The price grows with the number of upgrades already bought: (_FuelCapacityUpgrade +
			// 1) * _FuelUpgradeCost. For example, with 2 upgrades bought and a cost of 100, the
			// price is 300; after buying, capacity and the upgrade count each go up by 1.
			if(GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._FuelCapacity<=5 ){
				if(DataHadler.TotalCoinCollected>=(GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._FuelCapacityUpgrade+1)*GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._FuelUpgradeCost){
					DataHadler.TotalCoinCollected+=-(GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._FuelCapacityUpgrade+1)*GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._FuelUpgradeCost;
					GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._FuelCapacity++;
					GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._FuelCapacityUpgrade++;
					GameManager._gameManagerInstance._Carmanager.UpdateDataInSystem();
					ChangeBarScale();
				}

				else{
				if(ExternalInterfaceHandler.Instance.BuildType==eEXTERNAL_Build_Type.Free ||ExternalInterfaceHandler.Instance.BuildType==eEXTERNAL_Build_Type.Premium || ExternalInterfaceHandler.Instance.BuildType==eEXTERNAL_Build_Type.CustomWithIAP || ExternalInterfaceHandler.Instance.BuildType==eEXTERNAL_Build_Type.FreeWithAlphonso){
					GameManager._gameManagerInstance._otherScreenManager.LoadScreen("Store");
					tempSize=InitialCoinFontSize;
				}else{
					GameManager._gameManagerInstance._popUpScreen.LoadScreen ("UDontHaveCoins");
				}
			}

				}

			// Runs whether or not the purchase went through, so the button state and price text
			// always match the car's current level.
			ChkForUpgradeBtnActivation();
			AssignText();
		}
		if (item.name == "2_DamageUpgradeBtn") {
			// Same pricing as fuel: (_DamageResistanceUpgrade + 1) * _DamageResistanceUpgradeCost.
			// Without enough coins it goes to the Store or the popup, depending on the build type.
			if(GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._DamageResistance<=5 ){
				if(DataHadler.TotalCoinCollected>=(GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._DamageResistanceUpgrade+1)*GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._DamageResistanceUpgradeCost){
					DataHadler.TotalCoinCollected+=-(GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._DamageResistanceUpgrade+1)*GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._DamageResistanceUpgradeCost;
					GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._DamageResistance++;
					GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._DamageResistanceUpgrade++;
					GameManager._gameManagerInstance._Carmanager.UpdateDataInSystem();
					ChangeBarScale();
				}

				else{
				if(ExternalInterfaceHandler.Instance.BuildType==eEXTERNAL_Build_Type.Free ||ExternalInterfaceHandler.Instance.BuildType==eEXTERNAL_Build_Type.Premium || ExternalInterfaceHandler.Instance.BuildType==eEXTERNAL_Build_Type.CustomWithIAP || ExternalInterfaceHandler.Instance.BuildType==eEXTERNAL_Build_Type.FreeWithAlphonso){
					GameManager._gameManagerInstance._otherScreenManager.LoadScreen("Store");
					tempSize=InitialCoinFontSize;
				}else{
					GameManager._gameManagerInstance._popUpScreen.LoadScreen ("UDontHaveCoins");
				}
					}

				}

			ChkForUpgradeBtnActivation();
			AssignText();
		}

	}
	void CustomConditions ()
	{
		// Custom, CustomWithQuit and FreeWithOutIAP builds hide the plus image and disable the
		// coin button's GUIItemButton. Every other build type leaves both as they are.
		switch (ExternalInterfaceHandler.Instance.BuildType) {
		case eEXTERNAL_Build_Type.Free:
			break;
		case eEXTERNAL_Build_Type.Premium:

			break;
		case eEXTERNAL_Build_Type.Custom:
			_PlusImage.gameObject.SetActive(false);
			_Coinsbtn.GetComponent<GUIItemButton>().enabled=false;
			break;
		case eEXTERNAL_Build_Type.CustomWithQuit:
			_PlusImage.gameObject.SetActive(false);
			_Coinsbtn.GetComponent<GUIItemButton>().enabled=false;
			break;
		case eEXTERNAL_Build_Type.CustomWithIAP:
			break;
		case eEXTERNAL_Build_Type.FreeWithOutIAP:
			_PlusImage.gameObject.SetActive(false);
			_Coinsbtn.GetComponent<GUIItemButton>().enabled=false;
			break;

		case eEXTERNAL_Build_Type.FreeWithAlphonso:
			break;
	   }
	}
	public void CarSelection(){
		// Available cars show Play; locked cars show the lock title, the Unlock button and the
		// unlock price with its coin icon.
		if (GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._IsAvailable) {
			_LockTitle.gameObject.SetActive(false);
			_PlayBtn.gameObject.SetActive(true);
			_UnlockBtn.gameObject.SetActive(false);
			_UnlockCostValue.gameObject.SetActive(false);
			_CoinImage.gameObject.SetActive(false);
		} else {
			_LockTitle.gameObject.SetActive(true);
			_PlayBtn.gameObject.SetActive(false);
			_UnlockBtn.gameObject.SetActive(true);
			_UnlockCostValue.gameObject.SetActive(true);
			_CoinImage.gameObject.SetActive(true);
		}
		if (GameManager._gameManagerInstance._CarNo==0) {
			_PrevCarBtn.gameObject.SetActive(false);
		} else {
			_PrevCarBtn.gameObject.SetActive(true);
		}
		// Next is hidden by the fixed index 5 here. The Next/Previous handlers use _Cars.Count
		// instead.
		if (GameManager._gameManagerInstance._CarNo==5) {
			_NextCarBtn.gameObject.SetActive(false);
		} else {
			_NextCarBtn.gameObject.SetActive(true);
		}
		// selectedcar always follows the browsed index, but it is written to PlayerPrefs only for
		// an available car. Browsing a locked car therefore leaves the saved choice on the last
		// unlocked one.
		GameManager._gameManagerInstance.selectedcar=GameManager._gameManagerInstance._CarNo;
		CurrentCar.texture=_CarImage[GameManager._gameManagerInstance._CarNo];

		if(GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance.selectedcar]._IsAvailable){
			PlayerPrefs.SetInt("selectedcar",GameManager._gameManagerInstance.selectedcar);
		}


	}
	public void AssignText(){
		// Prices use the same formula as the upgrade handlers. With 0 upgrades bought, the price
		// shown is the base cost.
		_CoinsValue.text=DataHadler.TotalCoinCollected.ToString();
		_FuelUpgradeCostValue.text=((GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._FuelCapacityUpgrade+1)*GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._FuelUpgradeCost).ToString();
		_DamageResistanceUpgradeCostValue.text=((GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._DamageResistanceUpgrade+1)*GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._DamageResistanceUpgradeCost).ToString();
		_UnlockCostValue.text=GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._UnlockCost.ToString();
	}
	public void ChangeBarScale(){
		// Fills bars up to the stat value and resets the rest. For example, with _FuelCapacity 3,
		// slots 0 to 2 get _UpgradeTexture and slots 3 and 4 get _NormalTexture. The second loop
		// casts the stat to int for its start index.
		for(int i=0;i<GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._FuelCapacity;i++){
			_FuelUpgrade[i].texture=_UpgradeTexture;
		}
		for(int i=(int)GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._FuelCapacity;i<5;i++){
			_FuelUpgrade[i].texture=_NormalTexture;
		}
		for(int i=0;i<GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._DamageResistance;i++){
			_DamageUpgrade[i].texture=_UpgradeTexture;
		}
		for(int i=(int)GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._DamageResistance;i<5;i++){
			_DamageUpgrade[i].texture=_NormalTexture;
		}
	}
	public void ActivateSelectedcarDots(){
		// The current car's dot is red and every other dot is blue.
		for(int i=0;i<6;i++){
			if(i==GameManager._gameManagerInstance._CarNo){
				_CarSelectedIcon[i].texture=_RedDots;
			}else{
				_CarSelectedIcon[i].texture=_BlueDots;
			}
		}
	}
	public void ChkForUpgradeBtnActivation(){
		// For an unlocked car, each upgrade is disabled with its price hidden once its stat
		// reaches 5. A locked car gets both buttons disabled but keeps their prices and coin icons
		// visible.
		if (GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._IsAvailable) {
			if(GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._FuelCapacity==5){
				_FuelUpgradeBtn.GetComponent<GUIItemButton>().setDisabled(true);
				_FuelUpgradeBtn.texture=_DesableUpgradeBtn;
				_FuelUpgradeCostValue.gameObject.SetActive(false);
				_FuelCoinImage.gameObject.SetActive(false);
			}
			else{
				_FuelUpgradeBtn.GetComponent<GUIItemButton>().setDisabled(false);
				_FuelUpgradeBtn.texture=_enableUpgradeBtn;
				_FuelUpgradeCostValue.gameObject.SetActive(true);
				_FuelCoinImage.gameObject.SetActive(true);
			}
			if(GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._DamageResistance==5){
				_DamageResistanceUpgradeBtn.GetComponent<GUIItemButton>().setDisabled(true);
				_DamageResistanceUpgradeBtn.texture=_DesableUpgradeBtn;
				_DamageResistanceUpgradeCostValue.gameObject.SetActive(false);
				_DamageCoinImage.gameObject.SetActive(false);
			}
			else{
				_DamageResistanceUpgradeBtn.GetComponent<GUIItemButton>().setDisabled(false);
				_DamageResistanceUpgradeBtn.texture=_enableUpgradeBtn;
				_DamageResistanceUpgradeCostValue.gameObject.SetActive(true);
				_DamageCoinImage.gameObject.SetActive(true);
			}
		} else {
			_FuelUpgradeBtn.GetComponent<GUIItemButton>().setDisabled(true);
			_FuelUpgradeBtn.texture=_DesableUpgradeBtn;
			_DamageResistanceUpgradeBtn.GetComponent<GUIItemButton>().setDisabled(true);
			_DamageResistanceUpgradeBtn.texture=_DesableUpgradeBtn;
			_DamageResistanceUpgradeCostValue.gameObject.SetActive(true);
			_DamageCoinImage.gameObject.SetActive(true);
			_FuelUpgradeCostValue.gameObject.SetActive(true);
			_FuelCoinImage.gameObject.SetActive(true);


		
		
		}
	}
	public void ChangeCoinsBtnPos(bool isOriginal){

		if(isOriginal){
			// With true, the widgets go back to the end positions stored in their
			// MenuItemEntryAnim and the play button's scale effect is turned back on. With false,
			// they move to fixed screen-space positions, where z sets draw order.
			_Coinsbtn.transform.position=_Coinsbtn.GetComponent<MenuItemEntryAnim>()._EndPos;
			_PlusImage.transform.position=_PlusImage.GetComponent<MenuItemEntryAnim>()._EndPos;
			_CoinsValue.transform.position=_CoinsValue.GetComponent<MenuItemEntryAnim>()._EndPos;
			_PlayBtn.GetComponent<PostEntryScale>().enabled=true;
		}else{
			_Coinsbtn.transform.position=new Vector3(0.86f,0.9312f,5);
			_PlusImage.transform.position=new Vector3(0.95f,0.928f,6);
			_CoinsValue.transform.position=new Vector3(0.8356104f,0.9331767f,6);
		}
	}
	public void ChangeUiPosition(){
		// Drops the play, back and unlock buttons to a height of 0.15, and the coin icon and
		// unlock price just below. Each widget's _EndPos is updated as well, so its entry
		// animation and ChangeCoinsBtnPos(true) keep the new height.
		_PlayBtn.transform.position=new Vector3(_PlayBtn.transform.position.x,0.15f,_PlayBtn.transform.position.z);
		_PlayBtn.GetComponent<MenuItemEntryAnim>()._EndPos=new Vector3(_PlayBtn.transform.position.x,0.15f,_PlayBtn.transform.position.z);
		_BackBtn.transform.position=new Vector3(_BackBtn.transform.position.x,0.15f,_BackBtn.transform.position.z);
		_BackBtn.GetComponent<MenuItemEntryAnim>()._EndPos=new Vector3(_BackBtn.transform.position.x,0.15f,_BackBtn.transform.position.z);
		_UnlockBtn.transform.position=new Vector3(_UnlockBtn.transform.position.x,0.15f,_UnlockBtn.transform.position.z);
		_UnlockBtn.GetComponent<MenuItemEntryAnim>()._EndPos=new Vector3(_UnlockBtn.transform.position.x,0.15f,_UnlockBtn.transform.position.z);
		_CoinImage.transform.position=new Vector3(_CoinImage.transform.position.x,0.138f,_CoinImage.transform.position.z);
		_CoinImage.GetComponent<MenuItemEntryAnim>()._EndPos=new Vector3(_CoinImage.transform.position.x,0.138f,_CoinImage.transform.position.z);
		_UnlockCostValue.transform.position=new Vector3(_UnlockCostValue.transform.position.x,0.132f,_UnlockCostValue.transform.position.z);
		_UnlockCostValue.GetComponent<MenuItemEntryAnim>()._EndPos=new Vector3(_UnlockCostValue.transform.position.x,0.132f,_UnlockCostValue.transform.position.z);

	}


}
