/*
 * Shows one equipment category of the shop in twelve slot buttons. A tab press sets
 * equipmentTabState from the checked tab, and setOnScrollView fills the slots from equipInfoArr
 * for that category. It then restores the tab's selected slot and updates the equipped and owned
 * marks. The stat texts add up a set's six categories, using names from ShopPitcherLookMgr. Start
 * must run first, since selectedIndex is made there.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class equipScrollView : MonoBehaviour {
	
	public EQUIPMENT equipmentTabState;
	public int[] selectedIndex;				// per tab, the slot last picked; -1 none
	
	public UIRadioBtn[] tabBtn;				// in EQUIPMENT's order
	public UIButton[] slotBtn;				// equipment0 ... equipment11
	public SpriteText moneyText;
	public SpriteText staminaText;
	public SpriteText velocityText;
	public SpriteText movementText;
	public GameObject statInfoWnd;
	
	public EquipmentScript equipmentInfo;
	public ShopPitcherLookMgr shopPitcherLookMgr;
	
	public virtual void Start () {
		// One entry for each of the six categories, all starting at -1 for nothing selected.
		selectedIndex = new int[6];
		for(int i = 0; i < 6; i++)
			selectedIndex[i] = -1;
		
		setOnOffStatInfoWnd(false);
	}
	
	public virtual void topTabBtnProcess() {
		for(int i = 0; i < tabBtn.Length; i++) {
			// If more than one tab reads as checked, the last one wins.
			if(tabBtn[i].Value)
				equipmentTabState = (EQUIPMENT)i;
		}
		setOnScrollView();
	}
	
	public virtual Array currentItems() {
		// equipInfoArr holds one item list per category, indexed by the EQUIPMENT value.
		return (Array)equipmentInfo.equipInfoArr[(int)equipmentTabState];
	}
	
	public virtual GameObject slotPart(int index, string name) {
		return slotBtn[index].transform.Find(name).gameObject;
	}
	
	// The slots show the tab's items, name and price; the rest hide.
	public virtual void setOnScrollView() {
		Array items = currentItems();
		
		for(int i = 0; i < slotBtn.Length; i++) {
			// Slots past the item count are switched off with their children. At most twelve items
			// fit, since setEquip and setSoldOut index slotBtn by item.
			slotBtn[i].gameObject.SetActiveRecursively(i < items.length);
			
			if(i < items.length) {
				EquipmentInfo info = (EquipmentInfo)items[i];
				((SpriteText)slotPart(i, "nameText").GetComponent("SpriteText")).Text = info.m_strName;
				((SpriteText)slotPart(i, "priceText").GetComponent("SpriteText")).Text = "" + info.m_iPrice;
			}
		}
		
		// Switching tabs brings back that tab's last selection, or no highlight when it is -1.
		setSelected(selectedIndex[(int)equipmentTabState]);
		setEquip();
		setSoldOut();
	}
	
	public virtual void setSelected(int index) {
		// Any index outside 0 to 11, including -1, leaves every slot white.
		selectedIndex[(int)equipmentTabState] = index;
		
		for(int i = 0; i < slotBtn.Length; i++) {
			if(i == index)
				slotBtn[i].SetColor(Color.green);
			else
				slotBtn[i].SetColor(Color.white);
		}
	}
	
	public virtual void setCost() {
		moneyText.Text = "" + PlayerPrefs.GetInt("GameMoney");
	}
	
	public virtual void setStatus() {
		showStatus(shopPitcherLookMgr.equipIndexArr);
	}
	
	public virtual void setStatusFromCodySet() {
		showStatus(shopPitcherLookMgr.codyIndexArr);
	}
	
	// Stamina, velocity and movement of the set, added up from EquipmentScript.
	public virtual void showStatus(Array nameArr) {
		int stamina = 0;
		int velocity = 0;
		int movement = 0;
		
		for(int i = 0; i < 6; i++) {
			// Each of the six categories adds the bonuses of the item named at that position in
			// nameArr.
			EquipmentInfo info = equipmentInfo.getEquipmentInfo((EQUIPMENT)i, (string)nameArr[i]);
			stamina += info.m_iStaminaPlus;
			velocity += info.m_iVelocityPlus;
			movement += info.m_iMovementPlus;
		}
		
		staminaText.Text = "" + stamina;
		velocityText.Text = "" + velocity;
		movementText.Text = "" + movement;
	}
	
	// Marks the tab's equipped item.
	public virtual void setEquip() {
		Array items = currentItems();
		
		for(int i = 0; i < items.length; i++) {
			EquipmentInfo info = (EquipmentInfo)items[i];
			// Only the slot whose item name matches this category's equipped name shows its mark.
			slotPart(i, "equipMark").renderer.enabled = object.Equals(shopPitcherLookMgr.equipIndexArr[(int)equipmentTabState], info.m_strName);
		}
	}
	
	// Marks the items the player owns.
	public virtual void setSoldOut() {
		Array items = currentItems();
		Array possessArr = shopPitcherLookMgr.possessArr;
		
		for(int i = 0; i < items.length; i++) {
			EquipmentInfo info = (EquipmentInfo)items[i];
			bool isHavePossess = false;
			
			// An item counts as owned if its name appears anywhere in possessArr.
			for(int k = 0; k < possessArr.length; k++)
				if(object.Equals(possessArr[k], info.m_strName)) isHavePossess = true;
			
			slotPart(i, "soldOutMark").renderer.enabled = isHavePossess;
		}
	}
	
	public virtual void setOnOffStatInfoWnd(bool isOn) {
		if(isOn)
			statInfoWnd.transform.localPosition = new Vector3(0, 0, -1);
		else
			statInfoWnd.transform.localPosition = new Vector3(0, 10000, 0);
	}
}
