/*
 * A serializable battle effect timeline: a production holds time keys, each key owns one group,
 * and each group holds keyframes that name a resource, an animation and options. Every constructor
 * creates one child, so a new production starts with one key whose group has one keyframe. Add and
 * Delete resize an array by copying into a temporary array and then copying again into a new one.
 */
using UnityEngine;

[System.Serializable]
public class PVP_Production_Data
{
	public int id = 0; // 대상 할당, 카운팅
	
	public float totalTime = 1.0f;
	public float delayTime = 0.0f; // 가장 먼저 출력되고 가장 늦게 종료되는 것은 이것 때문에
	
	public PVP_Production_Data_TimeKey[] key = null;
	
	/// <summary>
	/// These counts are carried with the production and copied by Copy; nothing here updates them.
	/// </summary>
	public int collisionEffectCount = 0;
	public int damageEventCount = 0;
	public int recoveryEventCount = 0;

	public float timeLineScale = 1.0f;
	
	public PVP_Production_Data()
	{
		timeLineScale = 1.0f;
		totalTime = 1.0f;
		key = new PVP_Production_Data_TimeKey[1];
		key[0] = new PVP_Production_Data_TimeKey();
	}
	
	public void Copy(PVP_Production_Data data_)
	{
		id = data_.id;
		timeLineScale = data_.timeLineScale;
		totalTime = data_.totalTime;
		delayTime = data_.delayTime;
		collisionEffectCount = data_.collisionEffectCount;
		damageEventCount = data_.damageEventCount;
		recoveryEventCount = data_.recoveryEventCount;
		key = new PVP_Production_Data_TimeKey[data_.key.Length];
		for (int i = 0; i < data_.key.Length; i++)
		{
			key[i] = new PVP_Production_Data_TimeKey();
			key[i].Copy(data_.key[i]);
		}
	}
	
	/// <summary>
	/// Appends a default key at the end. The existing keys are copied twice into new objects, so
	/// references held elsewhere to the old keys no longer point into the array.
	/// </summary>
	public void Add()
	{
		PVP_Production_Data_TimeKey[] key_temp = new PVP_Production_Data_TimeKey[key.Length + 1];
		for (int i = 0; i < key.Length; i++)
		{
			key_temp[i] = new PVP_Production_Data_TimeKey();
			key_temp[i].Copy(key[i]);
		}
		key_temp[key.Length] = new PVP_Production_Data_TimeKey();
		
		key = null;
		key = new PVP_Production_Data_TimeKey[key_temp.Length];
		for (int i = 0; i < key_temp.Length; i++)
		{
			key[i] = new PVP_Production_Data_TimeKey();
			key[i].Copy(key_temp[i]);
		}
	}
	
	/// <summary>
	/// Removes the key at index_ by skipping it while copying the rest forward; for example, keys
	/// A, B, C with index 1 give A, C. An index at or past the last slot, or below zero, drops the
	/// last key instead, and an empty array throws because the new length would be -1.
	/// </summary>
	public void Delete(int index_) // index는 0부터 시작
	{
		PVP_Production_Data_TimeKey[] key_temp = new PVP_Production_Data_TimeKey[key.Length - 1];
		int temp = 0;
		for (int i = 0; i < key_temp.Length; i++)
		{
			// Steps over the removed slot once, so every later slot shifts down by one.
			if (temp == index_)
			{
				temp++;
			}
			key_temp[i] = new PVP_Production_Data_TimeKey();
			key_temp[i].Copy(key[temp++]);
		}
		
		key = null;
		key = new PVP_Production_Data_TimeKey[key_temp.Length];
		for (int i = 0; i < key_temp.Length; i++)
		{
			key[i] = new PVP_Production_Data_TimeKey();
			key[i].Copy(key_temp[i]);
		}
	}
}

/// <summary>
/// PV PE 이팩트 실행 관련
/// </summary>
[System.Serializable]
public class PVP_Production_Data_Group
{
	public int id = -1; // 대상의 group별 id, -1일 경우는 전체, 0 이후의 숫자는 boss
	public PVP_Production_Object_Type mainObjectType = PVP_Production_Object_Type.MY;
	
	// 공유 형태 관련
	// 0. 내 캐릭터 1. 상대 캐릭터 2. 특정 개체 지정
	
	// 현재 slot에 해당하는 timeline 안의 group관련
	// 개체가 각자의 timeline을 가지는 것이 현재 portal의 동적 조건에 부합되는 것으로 일단 정리
	public PVP_Production_Data_KeyFrame[] keyFrame = null; // slot 별로 자신의 group에 속할 데이터들
	
	public PVP_Production_Data_Group()
	{
		id = -1;
		mainObjectType = PVP_Production_Object_Type.MY;
		keyFrame = new PVP_Production_Data_KeyFrame[1];
		keyFrame[0] = new PVP_Production_Data_KeyFrame();
	}
	
	/// <summary>
	/// The group's keyframe array is replaced with new copies, not merged.
	/// </summary>
	public void Copy(PVP_Production_Data_Group data_)
	{
		id = data_.id;
		mainObjectType = data_.mainObjectType;
		keyFrame = new PVP_Production_Data_KeyFrame[data_.keyFrame.Length];
		for (int i=0 ; i<data_.keyFrame.Length ; ++i)
		{
			keyFrame[i] = new PVP_Production_Data_KeyFrame();
			keyFrame[i].Copy(data_.keyFrame[i]);
		}
	}
	
	/// <summary>
	/// Grows the array the same way as the production's Add, copying twice and appending one
	/// default keyframe.
	/// </summary>
	public void Add()
	{
		PVP_Production_Data_KeyFrame[] keyFrame_ = new PVP_Production_Data_KeyFrame[keyFrame.Length + 1];
		for (int i = 0; i < keyFrame.Length; i++)
		{
			keyFrame_[i] = new PVP_Production_Data_KeyFrame();
			keyFrame_[i].Copy(keyFrame[i]);
		}
		keyFrame_[keyFrame.Length] = new PVP_Production_Data_KeyFrame();
		
		keyFrame = null;
		keyFrame = new PVP_Production_Data_KeyFrame[keyFrame_.Length];
		for (int i = 0; i < keyFrame_.Length; i++)
		{
			keyFrame[i] = new PVP_Production_Data_KeyFrame();
			keyFrame[i].Copy(keyFrame_[i]);
		}
	}
	
	/// <summary>
	/// Removes one keyframe the same way as the production's Delete, so out-of-range indices drop
	/// the last keyframe.
	/// </summary>
	public void Delete(int index_) // index는 0부터 시작
	{
		PVP_Production_Data_KeyFrame[] keyFrame_ = new PVP_Production_Data_KeyFrame[keyFrame.Length - 1];
		int temp = 0;
		for (int i = 0; i < keyFrame_.Length; i++)
		{
			if (temp == index_)
			{
				temp++;
			}
			keyFrame_[i] = new PVP_Production_Data_KeyFrame();
			keyFrame_[i].Copy(keyFrame[temp++]);
		}
		
		keyFrame = null;
		keyFrame = new PVP_Production_Data_KeyFrame[keyFrame_.Length];
		for (int i = 0; i < keyFrame_.Length; i++)
		{
			keyFrame[i] = new PVP_Production_Data_KeyFrame();
			keyFrame[i].Copy(keyFrame_[i]);
		}
	}
}

[System.Serializable]
public class PVP_Production_Data_KeyFrame
{
	public int id = 0; // 타임 슬롯내의 key별 id
	public int groupId; // 슬롯, group과 매칭시키기 위해 사용
	public float delayTime = 0.0f;
	
	public PVP_Production_Data_KeyFrame_Type keyFrameType = PVP_Production_Data_KeyFrame_Type.NULL;
	public int resourceID = 0; // 실제 사용되는 resource id
	public string resourceFileName;
	public PVP_Production_Animation_Root animationRoot = PVP_Production_Animation_Root.NULL;
	public bool useMirror = false; // 거울 여부
	public bool fixedPosition = false;
	
	// effect 특수 기능 구현 시 사용
	public string callBackMsg = string.Empty;
	public string callBackMsg2 = string.Empty;
	
	/// <summary>
	/// Matches the field initializers; id, groupId and resourceID stay 0, resourceFileName stays null and
	/// animationRoot stays NULL.
	/// </summary>
	public PVP_Production_Data_KeyFrame()
	{
		delayTime = 0.0f;
		keyFrameType = PVP_Production_Data_KeyFrame_Type.NULL;
		fixedPosition = false;
		useMirror = false;
		callBackMsg = string.Empty;
		callBackMsg2 = string.Empty;
	}
	
	public void Copy(PVP_Production_Data_KeyFrame data_)
	{
		id = data_.id;
		groupId = data_.groupId;
		delayTime = data_.delayTime;
		keyFrameType = data_.keyFrameType;
		resourceID = data_.resourceID;
		resourceFileName = data_.resourceFileName;
		// The animation root is an enum value, so it is copied as is.
		animationRoot = data_.animationRoot;
		useMirror = data_.useMirror;
		fixedPosition = data_.fixedPosition;
		callBackMsg = data_.callBackMsg;
		callBackMsg2 = data_.callBackMsg2;
	}
}

[System.Serializable]
public class PVP_Production_Data_TimeKey
{
	public PVP_Production_Data_Group mainGroup = null;
	
	/// <summary>
	/// These fields are private and not marked SerializeField, so Unity does not save them, and
	/// other code reaches them only through the get and set methods.
	/// </summary>
	private bool isPlay = false;
	private int id = 0;	  // timeline key에서 이 데이터만의 id 값
	
	// 어떤 key가 활성화된 시간
	public float activeTime = 0.0f;
	
	public string description = null; // 설명
	
	/// <summary>
	/// Each new key owns a new group, which Copy later fills in place.
	/// </summary>
	public PVP_Production_Data_TimeKey()
	{
		mainGroup = new PVP_Production_Data_Group();
	}
	
	public bool getActive() { return isPlay; }
	public void setActive(bool isPlay_) { isPlay = isPlay_; }
	
	public int getID() { return id; }
	public void setID(int id_) { id = id_; }
	
	public void Copy(PVP_Production_Data_TimeKey data_)
	{
		isPlay = data_.isPlay;
		id = data_.id;
		activeTime = data_.activeTime;
		description = data_.description;
		// Copies into the existing group instead of sharing the source's group, so mainGroup must
		// not be null here.
		mainGroup.Copy(data_.mainGroup);
	}
}
