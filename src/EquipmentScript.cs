/*
 * Builds a catalogue of equipment when Awake runs. There are six lists of EquipmentInfo records,
 * one per equipment slot, and each record carries a price, a name and stamina, velocity and
 * movement bonuses. The lists are collected into equipInfoArr in a fixed order. getEquipmentInfo
 * uses the EQUIPMENT value as a position in equipInfoArr to pick a slot list, then scans that list
 * for a name, so lookups depend on Awake having run first.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class EquipmentInfo
{
	/// <summary>
	/// Awake sets this to the record's position in its slot list, so index 0 is always the free
	/// default item.
	/// </summary>
	public int m_iIndex;
	public int m_iPrice;
	public string m_strName;
	public int m_iStaminaPlus;
	public int m_iVelocityPlus;
	public int m_iMovementPlus;
	
	/// <summary>
	/// Fills every field from the arguments in one call; Awake uses it to build each catalogue row.
	/// </summary>
	public static EquipmentInfo init (int index, int price, string strName, int staminaPlus, int velocityPlus, int movementPlus)
	{
		EquipmentInfo sInfo = new EquipmentInfo ();
		sInfo.m_iIndex = index;
		sInfo.m_iPrice = price;
		sInfo.m_strName = strName;
		sInfo.m_iStaminaPlus = staminaPlus;
		sInfo.m_iVelocityPlus = velocityPlus;
		sInfo.m_iMovementPlus = movementPlus;
		return sInfo;
	}
}

[System.Serializable]
public class EquipmentScript : MonoBehaviour
{
		public Array equipInfoArr;

		public Array arrHeadGearInfo;

		public Array arrTopInfo;

		public Array arrBottomInfo;

		public Array arrGloveInfo;

		public Array arrShoesInfo;

		public Array arrFaceGearInfo;

		public virtual void Awake ()
	{
				arrHeadGearInfo = new Array ();
				// Each slot list starts with a default entry that costs 0 and gives no bonuses,
				// followed by items priced in rising order.
				arrHeadGearInfo.Push (EquipmentInfo.init (0, 0, "default hair", 0, 0, 0));
				arrHeadGearInfo.Push (EquipmentInfo.init (1, 1200, "Phoenix Cap", 6, 6, 0));
				arrHeadGearInfo.Push (EquipmentInfo.init (2, 4500, "Thunders Cap", 8, 7, 0));
				arrHeadGearInfo.Push (EquipmentInfo.init (3, 5400, "Shut down Cap", 10, 8, 0));
				arrHeadGearInfo.Push (EquipmentInfo.init (4, 10000, "Mr.K Cap", 12, 8, 0));
		
		
				arrTopInfo = new Array ();
				arrTopInfo.Push (EquipmentInfo.init (0, 0, "default T-shirt", 0, 0, 0));
				arrTopInfo.Push (EquipmentInfo.init (1, 1800, "Phoenix Jersey", 10, 4, 4));
				arrTopInfo.Push (EquipmentInfo.init (2, 9900, "Thunders Jersey", 16, 14, 3));
				arrTopInfo.Push (EquipmentInfo.init (3, 14400, "Shut down Jersey", 18, 9, 9));
				arrTopInfo.Push (EquipmentInfo.init (4, 20000, "Mr.K Jersey", 20, 2, 18));
		
				arrBottomInfo = new Array ();
				arrBottomInfo.Push (EquipmentInfo.init (0, 0, "default Jean", 0, 0, 0));
				arrBottomInfo.Push (EquipmentInfo.init (1, 1000, "Phoenix Pants", 3, 5, 2));
				arrBottomInfo.Push (EquipmentInfo.init (2, 7200, "Thunders Pants", 6, 10, 8));
				arrBottomInfo.Push (EquipmentInfo.init (3, 8100, "Shut down Pants", 11, 12, 4));
				arrBottomInfo.Push (EquipmentInfo.init (4, 15000, "Mr.K Pants", 7, 15, 8));
		
				arrGloveInfo = new Array ();
				arrGloveInfo.Push (EquipmentInfo.init (0, 0, "default glove", 0, 0, 0));
				arrGloveInfo.Push (EquipmentInfo.init (1, 2000, "Ace's glove", 0, 5, 5));
				arrGloveInfo.Push (EquipmentInfo.init (2, 6600, "Miz's glove", 0, 10, 12));
				arrGloveInfo.Push (EquipmentInfo.init (3, 10400, "SSK's glove", 0, 8, 18));
				arrGloveInfo.Push (EquipmentInfo.init (4, 15000, "Zet's glove", 0, 10, 20));
		
				arrShoesInfo = new Array ();
				arrShoesInfo.Push (EquipmentInfo.init (0, 0, "default Spike", 0, 0, 0));
				arrShoesInfo.Push (EquipmentInfo.init (1, 800, "Mon's Spike", 0, 4, 0));
				arrShoesInfo.Push (EquipmentInfo.init (2, 2100, "Ace's Spike", 0, 7, 0));
				arrShoesInfo.Push (EquipmentInfo.init (3, 2700, "Miz's Spike", 0, 9, 0));
				arrShoesInfo.Push (EquipmentInfo.init (4, 3200, "Zet's Spike", 0, 10, 0));
				
				// Face gear has four entries, indices 0 to 3, while every other slot has five.
				arrFaceGearInfo = new Array ();
				arrFaceGearInfo.Push (EquipmentInfo.init (0, 0, "default glasses", 0, 0, 0));
				arrFaceGearInfo.Push (EquipmentInfo.init (1, 1000, "Ray Sunglasses", 5, 0, 0));
				arrFaceGearInfo.Push (EquipmentInfo.init (2, 2400, "T1 Sunglasses", 8, 0, 0));
				arrFaceGearInfo.Push (EquipmentInfo.init (3, 3000, "Star sunglasses", 10, 0, 0));
		
				// The push order fixes the positions: 0 head gear, 1 top, 2 bottom, 3 glove, 4
				// shoes, 5 face gear. getEquipmentInfo casts the EQUIPMENT value to int and
				// indexes here, so an enum value of 3 selects the glove list.
				equipInfoArr = new Array ();
				equipInfoArr.Push (arrHeadGearInfo);
				equipInfoArr.Push (arrTopInfo);
				equipInfoArr.Push (arrBottomInfo);
				equipInfoArr.Push (arrGloveInfo);
				equipInfoArr.Push (arrShoesInfo);
				equipInfoArr.Push (arrFaceGearInfo);
	}

		public virtual void Update ()
	{
	}

		/// <summary>
		/// Returns the first record whose name equals strName exactly, using ordinal,
		/// case-sensitive string equality. For example, the glove type with the name of the glove
		/// list's index 2 entry returns the record priced 6600. When nothing matches, the name is
		/// logged and null is returned, so callers must handle null.
		/// </summary>
		public virtual EquipmentInfo getEquipmentInfo (EQUIPMENT equipmentType, string strName)
	{
				var equipArr = equipInfoArr [(int)equipmentType] as Array;

				for (var i = 0; i < equipArr.length; i++) {
						var info = equipArr [i] as EquipmentInfo;

						if (info.m_strName == strName)
								return info;
				}

				Debug.Log (strName);
		
				return null;
	}
}
