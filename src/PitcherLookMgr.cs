using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PitcherLookMgr : MonoBehaviour
{
	public Mesh[] headGearMesh;

	public Mesh[] hairPartMesh;

	public Mesh[] faceGearMesh;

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

	public UnityScript.Lang.Array equipIndexArr;

	public EquipmentScript equipmentInfo;

	public PitcherLookMgr()
	{
	}

	public virtual void Start()
	{
		this.equipIndexArr = new UnityScript.Lang.Array(6);
		this.equipIndexArr = (UnityScript.Lang.Array)PlayerPrefsX.GetStringArray("kEquipedName", "default", 6);
		this.pitcherScript = (PitcherScript)this.pitcherObj.GetComponent("PitcherScript");
		EquipmentInfo _EquipmentInfo = this.equipmentInfo.getEquipmentInfo(EQUIPMENT.EQUIPMENT_HEAD_GEAR, System.Convert.ToString(this.equipIndexArr[0]));
		this.customizingPitcherHead(_EquipmentInfo.m_iIndex, _EquipmentInfo.m_iIndex);
		EquipmentInfo _EquipmentInfo1 = this.equipmentInfo.getEquipmentInfo(EQUIPMENT.EQUIPMENT_TOP, System.Convert.ToString(this.equipIndexArr[1]));
		this.customizingPitcherUpperBody(0, _EquipmentInfo1.m_iIndex);
		EquipmentInfo _EquipmentInfo2 = this.equipmentInfo.getEquipmentInfo(EQUIPMENT.EQUIPMENT_GLOVE, System.Convert.ToString(this.equipIndexArr[3]));
		this.customizingPitcherGlove(0, _EquipmentInfo2.m_iIndex);
		EquipmentInfo _EquipmentInfo3 = this.equipmentInfo.getEquipmentInfo(EQUIPMENT.EQUIPMENT_BOTTOM, System.Convert.ToString(this.equipIndexArr[2]));
		this.customizingPitcherLowerBody(0, _EquipmentInfo3.m_iIndex);
		EquipmentInfo _EquipmentInfo4 = this.equipmentInfo.getEquipmentInfo(EQUIPMENT.EQUIPMENT_SHOES, System.Convert.ToString(this.equipIndexArr[4]));
		this.customizingPitcherShoes(0, _EquipmentInfo4.m_iIndex);
		EquipmentInfo _EquipmentInfo5 = this.equipmentInfo.getEquipmentInfo(EQUIPMENT.EQUIPMENT_FACE_GEAR, System.Convert.ToString(this.equipIndexArr[5]));
		this.customizingPitcherFaceGear(_EquipmentInfo5.m_iIndex, _EquipmentInfo5.m_iIndex);
	}

	public virtual void customizingPitcherHead(int meshIndex, int textureIndex)
	{
		SkinnedMeshRenderer sharedMaterial = (SkinnedMeshRenderer)this.pitcherScript.pitcherModelObj.transform.Find("hair_h0").gameObject.GetComponent("SkinnedMeshRenderer");
		sharedMaterial.sharedMesh = this.headGearMesh[meshIndex];
		if (textureIndex != 0)
		{
			sharedMaterial.material.SetColor("_Color", this.hairColor[1]);
		}
		else
		{
			sharedMaterial.material.SetColor("_Color", this.hairColor[0]);
		}
		sharedMaterial = (SkinnedMeshRenderer)this.pitcherScript.pitcherModelObj.transform.Find("hair_capdefault_0").gameObject.GetComponent("SkinnedMeshRenderer");
		sharedMaterial.sharedMesh = this.hairPartMesh[meshIndex];
		sharedMaterial.material.SetColor("_Color", this.hairColor[0]);
		sharedMaterial = (SkinnedMeshRenderer)this.pitcherScript.pitcherModelObj.transform.Find("hair_h0").gameObject.GetComponent("SkinnedMeshRenderer");
		sharedMaterial.material.mainTexture = this.headGearTexture[textureIndex];
	}

	public virtual void customizingPitcherFaceGear(int meshIndex, int textureIndex)
	{
		SkinnedMeshRenderer sharedMesh = (SkinnedMeshRenderer)this.pitcherScript.pitcherModelObj.transform.Find("glasses_gl0").gameObject.GetComponent("SkinnedMeshRenderer");
		sharedMesh.sharedMesh = this.faceGearMesh[meshIndex];
		sharedMesh = (SkinnedMeshRenderer)this.pitcherScript.pitcherModelObj.transform.Find("glasses_gl0").gameObject.GetComponent("SkinnedMeshRenderer");
		sharedMesh.material.mainTexture = this.faceGearTexture[textureIndex];
	}

	public virtual void customizingPitcherGlove(int meshIndex, int textureIndex)
	{
		SkinnedMeshRenderer sharedMaterial = (SkinnedMeshRenderer)this.pitcherScript.pitcherModelObj.transform.Find("glove").gameObject.GetComponent("SkinnedMeshRenderer");
		sharedMaterial.material.mainTexture = this.gloveTexture[textureIndex];
	}

	public virtual void customizingPitcherLowerBody(int meshIndex, int textureIndex)
	{
		SkinnedMeshRenderer sharedMaterial = (SkinnedMeshRenderer)this.pitcherScript.pitcherModelObj.transform.Find("uniform_bottom").gameObject.GetComponent("SkinnedMeshRenderer");
		sharedMaterial.material.mainTexture = this.uniformBottomTexture[textureIndex];
	}

	public virtual void customizingPitcherShoes(int meshIndex, int textureIndex)
	{
		SkinnedMeshRenderer sharedMaterial = (SkinnedMeshRenderer)this.pitcherScript.pitcherModelObj.transform.Find("shoes").gameObject.GetComponent("SkinnedMeshRenderer");
		sharedMaterial.material.mainTexture = this.shoesTexture[textureIndex];
	}

	public virtual void customizingPitcherShoulder(int meshIndex, int textureIndex)
	{
	}

	public virtual void customizingPitcherUpperBody(int meshIndex, int textureIndex)
	{
		SkinnedMeshRenderer sharedMaterial = (SkinnedMeshRenderer)this.pitcherScript.pitcherModelObj.transform.Find("uniform_top").gameObject.GetComponent("SkinnedMeshRenderer");
		sharedMaterial.material.mainTexture = this.uniformTopTexture[textureIndex];
	}
}
