/*
 * Fades the alpha of every material under this object's renderers toward zero over a set time,
 * then runs a chosen completion action. Awake gathers the materials and their starting colors
 * once. Initialize must then be called to set the duration and start the fade, which Update
 * applies each frame.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("SolriRel/FX/FLComFXAlphaProgress")]
public class FLComFXAlphaProgress : MonoBehaviour
{
	public enum COMPLETE_TYPE
	{
		NONE,
		ACTIVE_FALSE,
		DESTORY_GAMEOBJECT,
		DESTORY_SCRIPT,
	}
	
	public bool isUse;
	public float time;
	private float curTime;
	private bool isCanUse;
	private COMPLETE_TYPE completeType;

	private string alphaColorName = "_TintColor"; //컬러가 가지고 있는 알파 이름. (부모이펙트는 _TintColor, 하위이펙트는 _Color)
	private List<Material> materialList = new List<Material>();		//이펙트의 하위 렌더러들에서 매터리얼 리스트 받아옴 (색상,휘도가 있는 부분)
	private List<Color> baseAlphaColorList = new List<Color>();		//매터리얼들의 원래 색상값 (알파만 조정)

	// 초기화
	public void Initialize(float time, COMPLETE_TYPE completeType)
	{
		this.completeType = completeType;
		this.time = time;
		curTime = 0f;
		isUse = true;
	}


	void Awake()
	{
		Renderer[] attachedRenderer = transform.GetComponentsInChildren<Renderer>();
		
		foreach( Renderer renderer in attachedRenderer )
			materialList.AddRange( renderer.materials );

		foreach( Material material in materialList )
		{
			if( !material.HasProperty( alphaColorName ) )
				continue;
			
			Color alphaColor = material.GetColor( alphaColorName );
			
			baseAlphaColorList.Add( alphaColor );
		}

		// Colors are paired with materials by index, so if any material lacks the property the
		// lists would misalign, and the fade stays off.
		if( baseAlphaColorList.Count != materialList.Count )
		{
			isCanUse = false;
			return;
		}


		isCanUse = true;
	}


	

	void Revert()
	{
	}
	

	// 갱신
	void Update()
	{
		if (!isUse)
		{
			return;
		}

		if( !isCanUse )
			return;

		// 페이드 처리
		curTime += Time.deltaTime;
		if (curTime >= time)
		{
			if (completeType == COMPLETE_TYPE.DESTORY_GAMEOBJECT)
			{
				Destroy(gameObject);
			}
			else if (completeType == COMPLETE_TYPE.DESTORY_SCRIPT)
			{
				Destroy(this);
			}
			else if (completeType == COMPLETE_TYPE.ACTIVE_FALSE)
			{
				gameObject.SetActive(false);
			}
		}


		

		for( int i=0; i<baseAlphaColorList.Count; i++ )
		{
			Color color = baseAlphaColorList[i];
			float alpha = baseAlphaColorList[i].a;
			
			// The fade is linear: with a starting alpha of 0.8, time 2 and curTime 0.5, alpha
			// becomes 0.8 - 0.8*0.25 = 0.6.
			alpha -= alpha * curTime / time;



			materialList[i].SetColor( alphaColorName, new Color( color.r, color.g, color.b, alpha ) );
		}
	}

}
