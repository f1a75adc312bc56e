/*
 * Keeps the pitcher's outfit state and applies it to the model. equipIndexArr holds the six
 * equipped item names, codyIndexArr the names currently shown, and possessArr the owned names, all
 * loaded from PlayerPrefs in Start. Slots 0–5 are head gear, top, bottom, glove, shoes and face
 * gear. EquipmentScript maps a slot and a name to an EquipmentInfo, whose index selects meshes and
 * textures. customizingPitcher sends a slot change to the matching part method and records the
 * shown name. The save methods write the lists and the summed stat bonuses back, and Update turns
 * the model with horizontal drags.
 */
using UnityEngine;



using UnityScript.Lang;

[System.Serializable]
public class ShopPitcherLookMgr : MonoBehaviour
{
	public Mesh[] headGearMesh;
	public Mesh[] hairPartMesh;
	public Mesh[] faceGearMesh;

	/// <summary>
	/// Index 0 tints the default hair (head item 0) and the cap part; index 1 tints every other
	/// head item.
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

	public bool isCody;
	public int selectedIndex;

	public UnityScript.Lang.Array equipIndexArr;
	public UnityScript.Lang.Array codyIndexArr;

	public UnityScript.Lang.Array possessArr;

	public bool[] headGearArr;
	public bool[] topArr;
	public bool[] bottomArr;
	public bool[] gloveArr;
	public bool[] shoesArr;
	public bool[] faceGearArr;

	public EquipmentScript equipmentInfo;

	public int playerStamina;
	public int playerVelocity;
	public int playerMovement;

	/// <summary>
	/// Ratios of the screen size to a 960×640 reference. Update divides pointer positions by these,
	/// so swipe limits are measured in reference units.
	/// </summary>
	private float fScaleX;
	private float fScaleY;

	private Vector3 vecStartPos;
	private Vector3 vecCurrSwipePos;
	private Vector3 vecOldSwipePos;

	public void Start () 
	{
		fScaleX = Screen.width / 960f;
		fScaleY = Screen.height / 640f;

		equipIndexArr = loadEquipArray();
		codyIndexArr = loadEquipArray();

		possessArr = PlayerPrefsX.GetStringArray("PossessiveEquipmentName");

		// An empty stored list is replaced with the six default items, so possession is never
		// empty after Start.
		if (possessArr.length == 0)
		{
			possessArr.Clear();	
			possessArr.Push("default hair");
			possessArr.Push("default T-shirt");
			possessArr.Push("default Jean");
			possessArr.Push("default glove");
			possessArr.Push("default Spike");
			possessArr.Push("default glasses");
		}

		// 머리
		EquipmentInfo piHeadInfo = equipmentInfo.getEquipmentInfo(EQUIPMENT.EQUIPMENT_HEAD_GEAR, (string)equipIndexArr[0]);
		// Head gear and face gear change meshes as well as textures, so the item index is passed
		// for both arguments. The top, glove, bottom and shoes calls pass 0 as the mesh index.
		customizingPitcherHead(piHeadInfo.m_iIndex, piHeadInfo.m_iIndex);

		// 상의
		EquipmentInfo piUpperInfo = equipmentInfo.getEquipmentInfo(EQUIPMENT.EQUIPMENT_TOP, (string)equipIndexArr[1]);
		customizingPitcherUpperBody(0, piUpperInfo.m_iIndex);	// 텍스쳐만 바꿔준다.

		// 장갑
		EquipmentInfo piGloveInfo = equipmentInfo.getEquipmentInfo(EQUIPMENT.EQUIPMENT_GLOVE, (string)equipIndexArr[3]);
		customizingPitcherGlove(0, piGloveInfo.m_iIndex);		// 텍스쳐만 바꿔준다.

		// 하의
		EquipmentInfo piLowerInfo = equipmentInfo.getEquipmentInfo(EQUIPMENT.EQUIPMENT_BOTTOM, (string)equipIndexArr[2]);
		customizingPitcherLowerBody(0, piLowerInfo.m_iIndex);	// 텍스쳐만 바꿔준다.

		// 신발
		EquipmentInfo piShoesInfo = equipmentInfo.getEquipmentInfo(EQUIPMENT.EQUIPMENT_SHOES, (string)equipIndexArr[4]);
		customizingPitcherShoes(0, piShoesInfo.m_iIndex);		// 텍스쳐만 바꿔준다.

		// 페이스기어
		EquipmentInfo piFaceGearInfo = equipmentInfo.getEquipmentInfo(EQUIPMENT.EQUIPMENT_FACE_GEAR, (string)equipIndexArr[5]);
		customizingPitcherFaceGear(piFaceGearInfo.m_iIndex, piFaceGearInfo.m_iIndex);

		isCody = false;
		selectedIndex = -1;
	}

	/// <summary>
	/// Reads the names stored under "kEquipedName" and replaces any entry equal to "default" in
	/// slots 0–5 with that slot's default item name. Example: "default" at index 3 becomes "default
	/// glove".
	/// </summary>
	public UnityScript.Lang.Array loadEquipArray()
	{
		UnityScript.Lang.Array array = PlayerPrefsX.GetStringArray("kEquipedName", "default", 6);

		if (object.Equals(array[0], "default"))	array[0] = "default hair";
		if (object.Equals(array[1], "default"))	array[1] = "default T-shirt";
		if (object.Equals(array[2], "default"))	array[2] = "default Jean";
		if (object.Equals(array[3], "default"))	array[3] = "default glove";
		if (object.Equals(array[4], "default"))	array[4] = "default Spike";
		if (object.Equals(array[5], "default"))	array[5] = "default glasses";

		return array;
	}

	public void savePossessiveEquipment()
	{
		string[] strArray = new string[possessArr.length];
		for (int i = 0; i < possessArr.length; i++)
		{
			// Joining each element to the empty string gives its string form for storage.
			strArray[i] = string.Empty + possessArr[i];
		}

		PlayerPrefsX.SetStringArray("PossessiveEquipmentName", strArray);
	}
	
	/// <summary>
	/// Stores the six equipped names, then looks up each slot's item and sums its stamina, velocity
	/// and movement bonuses into three ints. Example: stamina bonuses of 2, 0, 1, 0, 0 and 3 store
	/// kStamina = 6. Every name in equipIndexArr must resolve through getEquipmentInfo, because
	/// each result is read directly.
	/// </summary>
	public void saveEquipIndex()
	{
		string[] strArray = new string[6];
		for (int i = 0; i < 6; i++)		strArray[i] = string.Empty + equipIndexArr[i]; // equipIndex가 문자열임
			
		PlayerPrefsX.SetStringArray("kEquipedName", strArray);
			
		int playerStamina = 0;
		int playerVelocity = 0;
		int playerMovement = 0;
			
		for (int i = 0; i < 6; i++)
		{
			string name = (string)equipIndexArr[i];
			EquipmentInfo equipmentInfo = this.equipmentInfo.getEquipmentInfo((EQUIPMENT)i, name);
				
			playerStamina += equipmentInfo.m_iStaminaPlus;
			playerVelocity += equipmentInfo.m_iVelocityPlus;
			playerMovement += equipmentInfo.m_iMovementPlus;
		}
			
		PlayerPrefs.SetInt("kStamina", playerStamina);
		PlayerPrefs.SetInt("kVelocity", playerVelocity);
		PlayerPrefs.SetInt("kMovement", playerMovement);
	}

	// 외형 변경
	public void customizingPitcher(EQUIPMENT equipmentType, int meshIndex, int textureIndex)
	{
		// 외형 바꿔주기
		if (equipmentType == EQUIPMENT.EQUIPMENT_HEAD_GEAR)
			customizingPitcherHead(meshIndex, textureIndex);

		else if (equipmentType == EQUIPMENT.EQUIPMENT_TOP)		
			customizingPitcherUpperBody(meshIndex, textureIndex);

		else if (equipmentType == EQUIPMENT.EQUIPMENT_BOTTOM)		
			customizingPitcherLowerBody(meshIndex, textureIndex);

		else if (equipmentType == EQUIPMENT.EQUIPMENT_GLOVE)		
			customizingPitcherGlove(meshIndex, textureIndex);

		else if (equipmentType == EQUIPMENT.EQUIPMENT_SHOES)
			customizingPitcherShoes(meshIndex, textureIndex);

		else if (equipmentType == EQUIPMENT.EQUIPMENT_FACE_GEAR)
			customizingPitcherFaceGear(meshIndex, textureIndex);

		// 착용하고 있는 신상정보에 대한 정보 교체
		UnityScript.Lang.Array equipArr = (UnityScript.Lang.Array)equipmentInfo.equipInfoArr[(int)equipmentType];
		// textureIndex also serves as the position in this slot's item list. The name recorded is
		// therefore that of the item whose texture was just applied.
		EquipmentInfo info = (EquipmentInfo)equipArr[textureIndex];
		codyIndexArr[(int)equipmentType] = info.m_strName;
	}

	// 머리 변경
	public void customizingPitcherHead(int meshIndex, int textureIndex)
	{
		// The hair mesh, cap mesh and hair texture are all chosen by textureIndex. Hair uses
		// hairColor[0] only for index 0, while the cap always uses hairColor[0].
		SkinnedMeshRenderer skinMeshRender = null;
		
		// 몸체
		skinMeshRender = (SkinnedMeshRenderer)pitcherObj.transform.Find("PitcherPrefab(Clone)/hair_h0").gameObject.GetComponent("SkinnedMeshRenderer");
		skinMeshRender.sharedMesh = headGearMesh[textureIndex];
		
		if (textureIndex == 0)	skinMeshRender.material.SetColor("_Color", hairColor[0]);
		else					skinMeshRender.material.SetColor("_Color", hairColor[1]);

		// 두건
		skinMeshRender = (SkinnedMeshRenderer)pitcherObj.transform.Find("PitcherPrefab(Clone)/hair_capdefault_0").gameObject.GetComponent("SkinnedMeshRenderer");
		skinMeshRender.sharedMesh = hairPartMesh[textureIndex];
		skinMeshRender.material.SetColor("_Color", hairColor[0]);

		// 텍스쳐
		skinMeshRender = (SkinnedMeshRenderer)pitcherObj.transform.Find("PitcherPrefab(Clone)/hair_h0").gameObject.GetComponent("SkinnedMeshRenderer");
		skinMeshRender.material.mainTexture = headGearTexture[textureIndex];
	}

	// 안경 변경
	public void customizingPitcherFaceGear(int meshIndex, int textureIndex)
	{
		SkinnedMeshRenderer skinMeshRender = null;

		// 메쉬
		skinMeshRender = (SkinnedMeshRenderer)pitcherObj.transform.Find("PitcherPrefab(Clone)/glasses_gl0").gameObject.GetComponent("SkinnedMeshRenderer");
		// Unlike the head, face gear picks its mesh by meshIndex and its texture by textureIndex.
		skinMeshRender.sharedMesh = faceGearMesh[meshIndex];

		// 텍스쳐
		skinMeshRender = (SkinnedMeshRenderer)pitcherObj.transform.Find("PitcherPrefab(Clone)/glasses_gl0").gameObject.GetComponent("SkinnedMeshRenderer");
		skinMeshRender.material.mainTexture = faceGearTexture[textureIndex];
	}

	// 상의 변경
	public void customizingPitcherUpperBody(int meshIndex, int textureIndex)
	{
		// The top, bottom, glove and shoes methods only swap the material's main texture, which is
		// why callers can pass 0 as meshIndex.
		SkinnedMeshRenderer skinMeshRender = null;

		skinMeshRender = (SkinnedMeshRenderer)pitcherObj.transform.Find("PitcherPrefab(Clone)/uniform_top").gameObject.GetComponent("SkinnedMeshRenderer");
		skinMeshRender.material.mainTexture = uniformTopTexture[textureIndex];
	}

	// 어깨 변경
	public void customizingPitcherShoulder(int meshIndex, int textureIndex)
	{
	}

	// 하의 변경
	public void customizingPitcherLowerBody(int meshIndex, int textureIndex)
	{
		SkinnedMeshRenderer skinMeshRender = null;

		skinMeshRender = (SkinnedMeshRenderer)pitcherObj.transform.Find("PitcherPrefab(Clone)/uniform_bottom").gameObject.GetComponent("SkinnedMeshRenderer");
		skinMeshRender.material.mainTexture = uniformBottomTexture[textureIndex];
	}

	// 장갑 변경
	public void customizingPitcherGlove(int meshIndex, int textureIndex)
	{
		SkinnedMeshRenderer skinMeshRender = null;

		skinMeshRender = (SkinnedMeshRenderer)pitcherObj.transform.Find("PitcherPrefab(Clone)/glove").gameObject.GetComponent("SkinnedMeshRenderer");
		skinMeshRender.material.mainTexture = gloveTexture[textureIndex];
	}

	// 신발 변경
	public void customizingPitcherShoes(int meshIndex, int textureIndex)
	{
		SkinnedMeshRenderer skinMeshRender = null;
		skinMeshRender = (SkinnedMeshRenderer)pitcherObj.transform.Find("PitcherPrefab(Clone)/shoes").gameObject.GetComponent("SkinnedMeshRenderer");
		skinMeshRender.material.mainTexture = shoesTexture[textureIndex];
	}
	
	/// <summary>
	/// Scales the pointer position to reference units every frame. A press records the start and
	/// last positions. While the button is held, a drag that began with x between 100 and 440 and y
	/// below 530 turns the model about Y by a third of the horizontal movement, negated. Example:
	/// moving 30 units right in one frame gives fDist 10 and a −10° turn. The last position is
	/// updated every frame, so each turn uses only that frame's movement.
	/// </summary>
	public void Update()
	{
		vecCurrSwipePos = Input.mousePosition;
		vecCurrSwipePos.x = vecCurrSwipePos.x / fScaleX;
		vecCurrSwipePos.y = vecCurrSwipePos.y / fScaleY;
		
		// swiping 타입 체크
		if (Input.GetMouseButtonDown(0))
		{
			vecCurrSwipePos = Input.mousePosition;
			
			vecCurrSwipePos.x = vecCurrSwipePos.x / fScaleX;
			vecCurrSwipePos.y = vecCurrSwipePos.y / fScaleY;
			
			vecOldSwipePos = vecCurrSwipePos;
			vecStartPos = vecCurrSwipePos;
		}
		
		// 스와이핑 거리 체크
		else if(Input.GetKey(KeyCode.Mouse0) && !(vecStartPos.x <= 100) && !(vecStartPos.x >= 440) && !(vecStartPos.y >= 530))
		{
			// 스와이프 감도는 여기서 조정할 수 있음.
			float fDist = (vecCurrSwipePos.x - vecOldSwipePos.x) / 3;
			
			// 회전비율은 여기서 조정.
			pitcherObj.transform.Rotate(0, -fDist, 0);
		}
		
		// 마지막 위치 갱신
		vecOldSwipePos = vecCurrSwipePos;
	}
}
