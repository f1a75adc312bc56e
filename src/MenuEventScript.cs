/*
 * Handles the shop and main-menu button callbacks by passing them to the UI managers, the
 * equipment scroll view and ShopPitcherLookMgr, and keeps the coin balance in PlayerPrefs under
 * "GameMoney". Picking equipment takes two taps. The first tap on a slot previews the item on the
 * pitcher. A second tap on the same slot either equips the item if it is owned or opens a purchase
 * popup. backToMain rolls previews back to the equipped items, and singlePlayBtnProcess saves the
 * equipment before it loads the next scene.
 */
using UnityEngine;

[System.Serializable]
public class MenuEventScript : MonoBehaviour
{
	public Camera uiCamera;
	public Camera loadingCamera;
	public GameObject moneyUI;
	public MainUIMgr mainUIMgr;
	public ShopUIMgrN shopUIMgr;	
	public EquipmentScript equipmentInfo;	
	public ShopPitcherLookMgr shopPitcherLookMgr;	
	public equipScrollView equipScroll;
	public UIScrollList iapScrollList;

	public AudioSource selectAudioSource;
	public AudioSource equipAudioSource;
	public AudioSource purchaseAudioSource;
	public AudioSource coinOverAudioSource;

	public void Start () 
	{		

	}

	/// <summary>
	/// Refreshes the shop in this order: tab state, then scroll view, then selection, then cost and
	/// status labels. setSelected(-1) clears the selection, because -1 never matches a slot button
	/// index (0–11), so the next tap on any slot starts as a preview.
	/// </summary>
	public void shopBtnProcess()
	{		
		shopUIMgr.shopBtnProcess();
		equipScroll.topTabBtnProcess();
		equipScroll.setOnScrollView();
		equipScroll.setSelected(-1);
		equipScroll.setCost();
		equipScroll.setStatus();
	}

	/// <summary>
	/// Undoes any preview. For each of the six slots, it looks up the equipped item by name and
	/// resets the pitcher's look to that item's index.
	/// </summary>
	public void backToMain()
	{
		mainUIMgr.startButtonAnimation();

		for (int i = 0; i < 6; i++)
		{
			EquipmentInfo equipInfo = equipmentInfo.getEquipmentInfo((EQUIPMENT)i, (string)shopPitcherLookMgr.equipIndexArr[i]);
			int index = equipInfo.m_iIndex;
			shopPitcherLookMgr.customizingPitcher((EQUIPMENT)i, index, index);
			// customizingPitcher has just written the name at that index into codyIndexArr. This
			// copy makes the shown list match the equipped list by name.
			shopPitcherLookMgr.codyIndexArr[i] = shopPitcherLookMgr.equipIndexArr[i];
		}
	}

	public void equipment0BtnProcess() {	changeEquipment(0);		}
	public void equipment1BtnProcess() {	changeEquipment(1);		}
	public void equipment2BtnProcess() {	changeEquipment(2);		}
	public void equipment3BtnProcess() {	changeEquipment(3);		}
	public void equipment4BtnProcess() {	changeEquipment(4);		}
	public void equipment5BtnProcess() {	changeEquipment(5);		}
	public void equipment6BtnProcess() {	changeEquipment(6);		}
	public void equipment7BtnProcess() {	changeEquipment(7);		}
	public void equipment8BtnProcess() {	changeEquipment(8);		}
	public void equipment9BtnProcess() {	changeEquipment(9);		}
	public void equipment10BtnProcess() {	changeEquipment(10);	}
	public void equipment11BtnProcess() {	changeEquipment(11);	}

	/// <summary>
	/// The choice depends on the selected index stored for each tab. A tap on a different slot
	/// previews it, and a repeat tap on the selected slot acts on it. Example: with selectedIndex
	/// -1, tapping slot 3 previews item 3 and selects it. Tapping slot 3 again equips it if its
	/// name is in possessArr, or opens the purchase popup for index 3.
	/// </summary>
	public void changeEquipment(int index)
	{
		// 선택한 슬롯에 있는 아이템을 먼저 선택할 때 - 수집 목록에 있는 경우 장착, 아니면 수집 목록을 띄운다.
		if (equipScroll.selectedIndex[(int)equipScroll.equipmentTabState] == index)
		{
			UnityScript.Lang.Array possessArr = shopPitcherLookMgr.possessArr;
			UnityScript.Lang.Array currentEquipFile = (UnityScript.Lang.Array)equipmentInfo.equipInfoArr[(int)equipScroll.equipmentTabState];
			EquipmentInfo equipInfo = (EquipmentInfo)currentEquipFile[index];

			// 수집 목록에 물건이 있는 경우
			bool isHavePossess = false;
			// Ownership is matched by item name. The loop keeps scanning after it finds a match.
			for (int i = 0; i < possessArr.length; i++)
				if (object.Equals(possessArr[i], equipInfo.m_strName)) isHavePossess = true;

			if (isHavePossess)
			{
				// saveEquipIndex saves the name and also recomputes and stores the stat totals.
				shopPitcherLookMgr.equipIndexArr[(int)equipScroll.equipmentTabState] = equipInfo.m_strName;
				equipScroll.setEquip();
				shopPitcherLookMgr.saveEquipIndex();

				equipAudioSource.Play();
			}
			else
			{
				shopUIMgr.normalEquipmentPopupWndOnOff(true, index);
			}
		}

		// 슬롯에 없는 아이템을 처음 선택할 때 - 커디탭에서 물건을 보여준다.
		else
		{
			// The same index is passed as both mesh and texture index. customizingPitcher also
			// records this item as the shown one in codyIndexArr.
			shopPitcherLookMgr.customizingPitcher(equipScroll.equipmentTabState, index, index);
			equipScroll.setSelected(index);

			UnityScript.Lang.Array currentEquipFile = (UnityScript.Lang.Array)equipmentInfo.equipInfoArr[(int)equipScroll.equipmentTabState];
			EquipmentInfo equipInfo = (EquipmentInfo)currentEquipFile[index];
			AndroidPluginsJ.FlurryEventTypeA("Item_Selected", equipInfo.m_strName);

			// 커디탭에 있는 아이템 능력치 보여주기
			equipScroll.setStatusFromCodySet();

			selectAudioSource.Play();
		}
	}

	public void popupWndCancel()	{	shopUIMgr.normalEquipmentPopupWndOnOff(false, 0);	}

	/// <summary>
	/// Buys the item at the current tab's selected index, so a preview tap must already have set
	/// that index. Example: with 1000 coins and a price of 300, the check passes and 700 is stored.
	/// With 200 coins, the not-enough-money window opens and the balance and possessions stay
	/// unchanged.
	/// </summary>
	public void popupWndBuy()
	{
		UnityScript.Lang.Array currentEquipFile = (UnityScript.Lang.Array)equipmentInfo.equipInfoArr[(int)equipScroll.equipmentTabState];
		EquipmentInfo equipInfo = (EquipmentInfo)currentEquipFile[equipScroll.selectedIndex[(int)equipScroll.equipmentTabState]];

		if (equipInfo.m_iPrice <= PlayerPrefs.GetInt("GameMoney"))
		{
			PlayerPrefs.SetInt("GameMoney", PlayerPrefs.GetInt("GameMoney") - equipInfo.m_iPrice);

			UnityScript.Lang.Array possessArr = shopPitcherLookMgr.possessArr;
			// The name is appended and the list is saved; the item is now owned but not worn.
			possessArr.Push(equipInfo.m_strName);
			shopPitcherLookMgr.possessArr = possessArr;
			shopPitcherLookMgr.savePossessiveEquipment();

			equipScroll.setCost();
			equipScroll.setSoldOut();

			popupWndCancel();

			purchaseAudioSource.Play();

			AndroidPluginsJ.FlurryEventTypeA("Item_Selected", equipInfo.m_strName);
		}

		else
		{
			shopUIMgr.notEnoughMoneyWndOnOff(true);
			coinOverAudioSource.Play();
			popupWndCancel();
		}
	}

	/// <summary>
	/// Follows the same purchase path as popupWndBuy, but also writes the name into the current
	/// slot of equipIndexArr and saves it, so the item is owned and worn at once.
	/// </summary>
	public void popupWndBuyAndEquip()
	{
		UnityScript.Lang.Array currentEquipFile = (UnityScript.Lang.Array)equipmentInfo.equipInfoArr[(int)equipScroll.equipmentTabState];
		EquipmentInfo equipInfo = (EquipmentInfo)currentEquipFile[equipScroll.selectedIndex[(int)equipScroll.equipmentTabState]];

		if (equipInfo.m_iPrice <= PlayerPrefs.GetInt("GameMoney"))
		{
			PlayerPrefs.SetInt("GameMoney", PlayerPrefs.GetInt("GameMoney") - equipInfo.m_iPrice);

			UnityScript.Lang.Array possessArr = shopPitcherLookMgr.possessArr;
			possessArr.Push(equipInfo.m_strName);
			shopPitcherLookMgr.possessArr = possessArr;
			shopPitcherLookMgr.equipIndexArr[(int)equipScroll.equipmentTabState] = equipInfo.m_strName;
			shopPitcherLookMgr.savePossessiveEquipment();
			shopPitcherLookMgr.saveEquipIndex();

			equipScroll.setEquip();
			equipScroll.setCost();
			equipScroll.setSoldOut();

			popupWndCancel();	

			AndroidPluginsJ.FlurryEventTypeA("Item_Selected", equipInfo.m_strName);

			purchaseAudioSource.Play();
		}
		else
		{								
			shopUIMgr.notEnoughMoneyWndOnOff(true);
			popupWndCancel();
			coinOverAudioSource.Play();
		}		
	}

	public void notEnoughMoneyWndCancel()	{	shopUIMgr.notEnoughMoneyWndOnOff(false);	}

	/// <summary>
	/// Saves the equipped names and stat totals first. It then swaps the main camera for the
	/// loading camera and changes the UI camera's culling mask, removing layer 10 and adding layer
	/// 11. The money, main and shop UI objects are hidden by moving them to y = 10000 rather than
	/// by disabling them, and then scene 1 loads asynchronously.
	/// </summary>
	public void singlePlayBtnProcess()
	{		
		shopPitcherLookMgr.saveEquipIndex();

		Camera.main.enabled = false;
		loadingCamera.enabled = true;

		uiCamera.cullingMask &= ~(1 << 10);
		uiCamera.cullingMask |= 1 << 11;

		moneyUI.transform.position = new Vector3(0, 10000, 0);
		
		mainUIMgr.transform.position = new Vector3(0, 10000, 0);
		shopUIMgr.transform.position = new Vector3(0, 10000, 0);

		Application.LoadLevelAsync(1);
	}

	/// <summary>
	/// Clears every PlayerPrefs key and sets the balance to 0. loadEquipArray runs after the clear,
	/// so both slot arrays are rebuilt from the emptied store. The possession list is refilled in
	/// memory with the six default items in slot order.
	/// </summary>
	public void resetBtn()
	{
		PlayerPrefs.DeleteAll();
		
		PlayerPrefs.SetInt("GameMoney", 0);

		shopPitcherLookMgr.equipIndexArr = shopPitcherLookMgr.loadEquipArray();
		shopPitcherLookMgr.codyIndexArr = shopPitcherLookMgr.loadEquipArray();

		shopPitcherLookMgr.possessArr.Clear();	
		shopPitcherLookMgr.possessArr.Push("default hair");
		shopPitcherLookMgr.possessArr.Push("default T-shirt");
		shopPitcherLookMgr.possessArr.Push("default Jean");
		shopPitcherLookMgr.possessArr.Push("default glove");
		shopPitcherLookMgr.possessArr.Push("default Spike");
		shopPitcherLookMgr.possessArr.Push("default glasses");
	}

	public void coinBtnProcess()	{}

	public void iapPopupWndCancel()	
	{
	}

	public void sndBtnProcess()
	{
		mainUIMgr.sndBtnProcess();

		if (mainUIMgr.nameText.Text == "JalsaTor500")
			PlayerPrefs.SetInt("GameMoney", PlayerPrefs.GetInt("GameMoney") + 500);

		else if (mainUIMgr.nameText.Text == "KillingField1000")
			PlayerPrefs.SetInt("GameMoney", PlayerPrefs.GetInt("GameMoney") + 1000);

		else if (mainUIMgr.nameText.Text == "AcePitcher2000")
			PlayerPrefs.SetInt("GameMoney", PlayerPrefs.GetInt("GameMoney") + 2000);

		else if (mainUIMgr.nameText.Text == "velmevelReset")
			resetBtn();
	}

	public void IAP_ItemProcess()
	{
		Debug.Log(iapScrollList.LastClickedControl.name);

		if (iapScrollList.LastClickedControl.name == "coinX10000Btn")
			PlayerPrefs.SetInt("GameMoney", PlayerPrefs.GetInt("GameMoney") + 10000);

		else if (iapScrollList.LastClickedControl.name == "coinX21000Btn")
			PlayerPrefs.SetInt("GameMoney", PlayerPrefs.GetInt("GameMoney") + 21000);

		else if (iapScrollList.LastClickedControl.name == "coinX45000Btn")
			PlayerPrefs.SetInt("GameMoney", PlayerPrefs.GetInt("GameMoney") + 45000);
	}

	/// <summary>
	/// Runs only on Android. Releasing Escape on the main screen opens the quit window; on any
	/// other screen it runs backToMain.
	/// </summary>
	public void Update()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKeyUp(KeyCode.Escape))
			
				if (mainUIMgr.isMain == true)	mainUIMgr.onOffQuitWnd(true);
				else							backToMain();			
		}
	}

	public void statInfoBtnProcess()	{	equipScroll.setOnOffStatInfoWnd(true);		}

	public void statInfoCancelBtnProcess()	{	equipScroll.setOnOffStatInfoWnd(false);		}

	public void mailBtnProcess()	{	AndroidPluginsJ.MailCall();		}

	public void quitMessageYesBtnProcess()	{	Application.Quit();		}

	public void quitMessageNoBtnProcess()	{	mainUIMgr.onOffQuitWnd(false);		}
}
