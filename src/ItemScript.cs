/*
 * Sets up a spinning pickup item. setItemAttr stores the type, then either attaches a child copy
 * of the matching prefab (stamina, coin, coin sack, gold bar) or tints this object's material (red
 * for poison, magenta for magnetic). It also sets a tag that names the kind of item. Update turns
 * the item about the world y axis at 100 degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class ItemScript : MonoBehaviour
{
		public ITEM_TYPE itemType;

		public GameObject coinObj;

		public GameObject coinSack;

		public GameObject goldBar;

		public GameObject staminaObj;

		private Quaternion quaternion;

		private float fAngle = 0;

		public virtual void Start ()
	{
				quaternion = Quaternion.identity;
				fAngle = 0;
	}
	
		/// <summary>
		/// The tag is set on this object itself, so other code can tell the kind by the tag alone.
		/// Any ITEM_TYPE value without a case changes only itemType.
		/// </summary>
		public virtual void setItemAttr (ITEM_TYPE type)
	{
				itemType = type;

				switch (type) {
				case ITEM_TYPE.RECHARGE_STAMINA:					
						GameObject objItem = (GameObject)Instantiate (staminaObj, new Vector3 (0, 0, 0), Quaternion.identity);
						// Parenting first and then zeroing localPosition centres the copy on this
						// item, so it moves and spins with it.
						objItem.transform.parent = transform;
						objItem.transform.localPosition = new Vector3 (0, 0, 0);
						tag = "RechargeStamina_Tag";
						break;
				case ITEM_TYPE.MONEY:				
						objItem = (GameObject)Instantiate (coinObj, new Vector3 (0, 0, 0), Quaternion.identity);
						objItem.transform.parent = transform;
						objItem.transform.localPosition = new Vector3 (0, 0, 0);
						tag = "Money_Tag";
						break;
				case ITEM_TYPE.COIN_SACK:				
						objItem = (GameObject)Instantiate (coinSack, new Vector3 (0, 0, 0), Quaternion.identity);
						objItem.transform.parent = transform;
						objItem.transform.localPosition = new Vector3 (0, 0, 0);
						tag = "CoinSack_Tag";
						break;
				case ITEM_TYPE.GOLD_BAR:			
						objItem = (GameObject)Instantiate (goldBar, new Vector3 (0, 0, 0), Quaternion.identity);
						objItem.transform.parent = transform;
						objItem.transform.localPosition = new Vector3 (0, 0, 0);		
						tag = "GoldBar_Tag";
						break;
				case ITEM_TYPE.LOSE_STAMINA:			
						renderer.material.SetColor ("_Color", Color.red);
						tag = "Poison_Tag";
						break;		

				case ITEM_TYPE.MAGNETIC:			
						renderer.material.SetColor ("_Color", new Color (1, 0, 1, 1));
						tag = "Magnetic_Tag";
						break;
				}
	}
	
		public virtual void Update ()
	{
				transform.Rotate (0, 0 + 100 * Time.deltaTime, 0, Space.World);
	}
}
