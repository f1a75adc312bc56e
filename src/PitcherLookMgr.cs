/*
 * Applies the saved equipment choice to the pitcher model's look when the scene starts. Start
 * reads six equipped item names from player prefs and turns each into an item index through
 * equipmentInfo. It then calls one customizing method per slot. Each method finds a named child
 * renderer under pitcherScript.pitcherModelObj and swaps its texture, and for head gear and face
 * gear also its mesh. pitcherScript is set at the top of Start, so the customizing methods only
 * work after that line has run.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PitcherLookMgr : MonoBehaviour
{
	/// <summary>
	/// headGearMesh and hairPartMesh are read with the same meshIndex in customizingPitcherHead, so
	/// the entries at one index belong together and both arrays need that index.
	/// </summary>
	public Mesh[] headGearMesh;

	public Mesh[] hairPartMesh;

	public Mesh[] faceGearMesh;

	/// <summary>
	/// At least two entries are needed: index 0 is the default tint and index 1 tints the head gear
	/// whenever its texture index is nonzero.
	/// </summary>
	public Color[] hairColor;

	public Texture2D[] uniformTopTexture;

	public Texture2D[] uniformBottomTexture;

	public Texture2D[] headGearTexture;

	public Texture2D[] gloveTexture;

	public Texture2D[] shoesTexture;

	public Texture2D[] skinTexture;

	public Texture2D[] faceGearTexture;

	public GameObject pitcherObj;

	private PitcherScript pitcherScript;

	/// <summary>
	/// Holds the six equipped item names read in Start, by slot: 0 head gear, 1 top, 2 bottom, 3
	/// glove, 4 shoes, 5 face gear.
	/// </summary>
	public UnityScript.Lang.Array equipIndexArr;

	public EquipmentScript equipmentInfo;

	public virtual void Start()
	{
		this.equipIndexArr = PlayerPrefsX.GetStringArray("kEquipedName", "default", 6);
		// This must be set before any customizing call, because each of them reaches the model
		// through pitcherScript.pitcherModelObj.
		this.pitcherScript = (PitcherScript)this.pitcherObj.GetComponent("PitcherScript");
		EquipmentInfo piHeadInfo = this.equipmentInfo.getEquipmentInfo(EQUIPMENT.EQUIPMENT_HEAD_GEAR, System.Convert.ToString(this.equipIndexArr[0]));
		// Head gear and face gear use the item's m_iIndex as both mesh and texture index; the
		// other slots only swap textures, so they get 0 for the mesh argument.
		this.customizingPitcherHead(piHeadInfo.m_iIndex, piHeadInfo.m_iIndex);
		EquipmentInfo piUpperInfo = this.equipmentInfo.getEquipmentInfo(EQUIPMENT.EQUIPMENT_TOP, System.Convert.ToString(this.equipIndexArr[1]));
		this.customizingPitcherUpperBody(0, piUpperInfo.m_iIndex);
		// The glove comes from slot 3 and is applied before the bottom from slot 2; slots are
		// matched by array index, not by call order.
		EquipmentInfo piGloveInfo = this.equipmentInfo.getEquipmentInfo(EQUIPMENT.EQUIPMENT_GLOVE, System.Convert.ToString(this.equipIndexArr[3]));
		this.customizingPitcherGlove(0, piGloveInfo.m_iIndex);
		EquipmentInfo piLowerInfo = this.equipmentInfo.getEquipmentInfo(EQUIPMENT.EQUIPMENT_BOTTOM, System.Convert.ToString(this.equipIndexArr[2]));
		this.customizingPitcherLowerBody(0, piLowerInfo.m_iIndex);
		EquipmentInfo piShoesInfo = this.equipmentInfo.getEquipmentInfo(EQUIPMENT.EQUIPMENT_SHOES, System.Convert.ToString(this.equipIndexArr[4]));
		this.customizingPitcherShoes(0, piShoesInfo.m_iIndex);
		EquipmentInfo piFaceGearInfo = this.equipmentInfo.getEquipmentInfo(EQUIPMENT.EQUIPMENT_FACE_GEAR, System.Convert.ToString(this.equipIndexArr[5]));
		this.customizingPitcherFaceGear(piFaceGearInfo.m_iIndex, piFaceGearInfo.m_iIndex);
	}

	public virtual void customizingPitcherHead(int meshIndex, int textureIndex)
	{
		// Transform.Find with a plain name searches only the direct children of pitcherModelObj,
		// and a missing child makes the .gameObject access throw.
		SkinnedMeshRenderer skinMeshRender = (SkinnedMeshRenderer)this.pitcherScript.pitcherModelObj.transform.Find("hair_h0").gameObject.GetComponent("SkinnedMeshRenderer");
		skinMeshRender.sharedMesh = this.headGearMesh[meshIndex];
		// Any nonzero texture index tints the head gear with hairColor[1], while index 0 keeps
		// hairColor[0].
		if (textureIndex != 0)
		{
			skinMeshRender.material.SetColor("_Color", this.hairColor[1]);
		}
		else
		{
			skinMeshRender.material.SetColor("_Color", this.hairColor[0]);
		}
		// The cap-hair part always gets hairColor[0], whatever texture was chosen.
		skinMeshRender = (SkinnedMeshRenderer)this.pitcherScript.pitcherModelObj.transform.Find("hair_capdefault_0").gameObject.GetComponent("SkinnedMeshRenderer");
		skinMeshRender.sharedMesh = this.hairPartMesh[meshIndex];
		skinMeshRender.material.SetColor("_Color", this.hairColor[0]);
		// The same hair_h0 renderer is looked up again only to apply the head gear texture.
		skinMeshRender = (SkinnedMeshRenderer)this.pitcherScript.pitcherModelObj.transform.Find("hair_h0").gameObject.GetComponent("SkinnedMeshRenderer");
		skinMeshRender.material.mainTexture = this.headGearTexture[textureIndex];
	}

	public virtual void customizingPitcherFaceGear(int meshIndex, int textureIndex)
	{
		SkinnedMeshRenderer skinMeshRender = (SkinnedMeshRenderer)this.pitcherScript.pitcherModelObj.transform.Find("glasses_gl0").gameObject.GetComponent("SkinnedMeshRenderer");
		skinMeshRender.sharedMesh = this.faceGearMesh[meshIndex];
		skinMeshRender = (SkinnedMeshRenderer)this.pitcherScript.pitcherModelObj.transform.Find("glasses_gl0").gameObject.GetComponent("SkinnedMeshRenderer");
		skinMeshRender.material.mainTexture = this.faceGearTexture[textureIndex];
	}

	public virtual void customizingPitcherGlove(int meshIndex, int textureIndex)
	{
		// Only the material texture changes here, and meshIndex has no effect.
		SkinnedMeshRenderer skinMeshRender = (SkinnedMeshRenderer)this.pitcherScript.pitcherModelObj.transform.Find("glove").gameObject.GetComponent("SkinnedMeshRenderer");
		skinMeshRender.material.mainTexture = this.gloveTexture[textureIndex];
	}

	public virtual void customizingPitcherLowerBody(int meshIndex, int textureIndex)
	{
		SkinnedMeshRenderer skinMeshRender = (SkinnedMeshRenderer)this.pitcherScript.pitcherModelObj.transform.Find("uniform_bottom").gameObject.GetComponent("SkinnedMeshRenderer");
		skinMeshRender.material.mainTexture = this.uniformBottomTexture[textureIndex];
	}

	public virtual void customizingPitcherShoes(int meshIndex, int textureIndex)
	{
		SkinnedMeshRenderer skinMeshRender = (SkinnedMeshRenderer)this.pitcherScript.pitcherModelObj.transform.Find("shoes").gameObject.GetComponent("SkinnedMeshRenderer");
		skinMeshRender.material.mainTexture = this.shoesTexture[textureIndex];
	}

	public virtual void customizingPitcherShoulder(int meshIndex, int textureIndex)
	{
	}

	public virtual void customizingPitcherUpperBody(int meshIndex, int textureIndex)
	{
		SkinnedMeshRenderer skinMeshRender = (SkinnedMeshRenderer)this.pitcherScript.pitcherModelObj.transform.Find("uniform_top").gameObject.GetComponent("SkinnedMeshRenderer");
		skinMeshRender.material.mainTexture = this.uniformTopTexture[textureIndex];
	}
}
