using UnityEngine;

[System.Serializable]
public class ShopUIMgrN : MonoBehaviour {
	
	public MainUIMgr mainUIMgr;
	public equipScrollView equipScroll;
	
	public GameObject equipmentPopupWnd;
	public SpriteText popupNameText;
	public SpriteText popupPriceText;
	public GameObject notEnoughMoneyWnd;
	
	public virtual void Start () {
		normalEquipmentPopupWndOnOff(false, 0);
		notEnoughMoneyWndOnOff(false);
	}
	
	// The shop comes on screen and the main menu goes off.
	public virtual void shopBtnProcess() {
		transform.localPosition = Vector3.zero;
		mainUIMgr.transform.localPosition = new Vector3(0, 10000, 0);
		mainUIMgr.isMain = false;
	}
	
	// The buy window for item index of the tab shown, with its name and price.
	public virtual void normalEquipmentPopupWndOnOff(bool isOn, int index) {
		if(isOn) {
			EquipmentInfo equipInfo = (EquipmentInfo)equipScroll.currentItems()[index];
			popupNameText.Text = equipInfo.m_strName;
			popupPriceText.Text = "" + equipInfo.m_iPrice;
			equipmentPopupWnd.transform.localPosition = new Vector3(0, 0, -1);
		}
		else
			equipmentPopupWnd.transform.localPosition = new Vector3(0, 10000, 0);
	}
	
	public virtual void notEnoughMoneyWndOnOff(bool isOn) {
		if(isOn)
			notEnoughMoneyWnd.transform.localPosition = new Vector3(0, 0, -1);
		else
			notEnoughMoneyWnd.transform.localPosition = new Vector3(0, 10000, 0);
	}
}
