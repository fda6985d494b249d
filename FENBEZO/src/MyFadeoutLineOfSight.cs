using UnityEngine;
using System.Collections;
using FENBEZO.Core;

[AddComponentMenu("SolriRel/Camera/MyFadeoutLineOfSight")]
public class MyFadeoutLineOfSight : MonoBehaviour
{
	public Transform	target;
	public bool			isSmooth;

	public float		fadeSpeed 			= 1f;
	public float		occlusionHeight 	= 0.3f;
	public float		occlusionWidth 		= 0.3f;
	public float		fadedOutAlpha 		= 0.3f;
	public float		castDistanceRate	= 0.9f;

	public ArrayList	fadedOutObjects 	= new ArrayList();
	public Material		alphaMaterial;

	private	float tickTime = 0;
	private	bool isInit;
	private	bool isTickDriven;

	private LayerMask	layerMask = 1<<12;

	public bool Initialize( Transform target )
	{
		this.target = target;

		if( isInit == false )
		{
			isInit = true;
		}//end if

		return true;
	}//end func Initialize


	public bool Initialize( LayerMask layerMask, float castDistanceRate, Transform obj, bool isTick, float tickTime, float occlusionHeight, float occlusionWidth )
	{
		if( tickTime < 0.1f ) 
			tickTime = 0.1f;

		if( CreateGameTick( isTick, tickTime ) == false )
			return false;

		target					= obj;
		this.occlusionHeight	= occlusionHeight;
		this.occlusionWidth	= occlusionWidth;
		this.layerMask			= layerMask;
		this.castDistanceRate	= castDistanceRate;
		isInit					= true;

		return true;
	}//end func Initialize

	
	private bool CreateGameTick( bool isTick, float tickTime )
	{
		if( isTick == true )
		{
			ComMyTick gameTick = gameObject.AddComponent<ComMyTick>();
			if( gameTick == null )
				return false;

			ComMyTick.DelegateOnTick onTick = new ComMyTick.DelegateOnTick( Tick );
			if( gameTick.Init( onTick, tickTime ) == false )
				return false;

			this.tickTime = tickTime;
			isTickDriven = true;
		}//end if

		return true;
	}//end func CreateGameTick


	private FadeoutLOSInfo FindLosInfo( Renderer r )
	{
		foreach (FadeoutLOSInfo losInfo in fadedOutObjects)
		{
			if ( r == losInfo.renderer)
			{
				return losInfo;
			}
		}
		return null;
	}//end func FindLosInfo


    private void AddHitedObjectInfo( Renderer hitRenderer, bool isCollider )
    {
        FadeoutLOSInfo losInfo = FindLosInfo(hitRenderer);
        if ( losInfo == null )
        {
            losInfo = new FadeoutLOSInfo();
			losInfo.isCollider 		 = isCollider;
			losInfo.originalMaterials= hitRenderer.sharedMaterials;
			losInfo.alphaMaterials	 = new Material[ losInfo.originalMaterials.Length];
	        losInfo.renderer 		 = hitRenderer;

			for( int i = 0; i < losInfo.originalMaterials.Length; i++ )
			{
				Material alphaMtrl = null;
				if( losInfo.originalMaterials[i].HasProperty("_TintColor") )
				{
					alphaMtrl  = new Material( losInfo.originalMaterials[i] );
				}//end if
				else
				{
					alphaMtrl = new Material( alphaMaterial );
				}//end else

				alphaMtrl.mainTexture = losInfo.originalMaterials[i].mainTexture;

				Color alphaColor = new Color(1,1,1,1);
		        alphaMtrl.color = alphaColor;
				losInfo.alphaMaterials[i] = alphaMtrl;
			}//end for

			hitRenderer.sharedMaterials = losInfo.alphaMaterials;

			if( losInfo.isCollider )
			{
				losInfo.needFadeOut = true;
			}//end if
			fadedOutObjects.Add( losInfo );
        }//end if
		else
		{
			losInfo.needFadeOut = true;
		}//end else
	}//end func AddHitedObjectInfo


	private void RayCastFiveDir()
	{
		Vector3 targetPos	= transform.position;
		Vector3 finalPos	= target.position;
		float targetDist	= Vector3.Distance( finalPos, targetPos ) * castDistanceRate;

		foreach (FadeoutLOSInfo losInfo in fadedOutObjects)
		{
			if( losInfo.isCollider == false )
				losInfo.needFadeOut = false;
        }//end foreach

		Vector3[] losPos = new Vector3[ 4 ];
		// 캐릭터 원점...
		losPos[0] = new Vector3( 0.0f, 0.0f, 0.0f );

		// 카메라가 바라보는 방향의 왼쪽 오른쪽
		losPos[1] = new Vector3( 0, occlusionHeight, 0.0f );
		losPos[2] = new Vector3( occlusionWidth, 0.0f, 0.0f );
		losPos[3] = new Vector3( -occlusionWidth, 0.0f, 0.0f );

		foreach( Vector3 pos in losPos )
		{
			// 카메라의 로컬 포인트를 월드포인트로 바꿔주어,
			Vector3 offsetWorldDir = transform.TransformDirection( pos );
			foreach(RaycastHit hit in Physics.RaycastAll( targetPos, ( offsetWorldDir + finalPos - targetPos), targetDist, layerMask.value ) )
			{
				// 밑그림 전부를 all 로 가져온다. parent에만 레이어가 설정되어 있기 때문에...
				Renderer[] renderers = hit.transform.GetComponentsInChildren<Renderer>();
				foreach( Renderer childRenderer in renderers )
				{
					if( childRenderer.gameObject.layer == 12 )
					{
						AddHitedObjectInfo( childRenderer, false );
					}//end if
				}//end foreach
			}//end foreach
		}//end foreach
	}//end func RayCastFiveDir


	private void OnDrawGizmos()
	{
		if( target == null )
			return;

		Vector3 targetPos	= transform.position;
		Vector3 finalPos	= target.position;

		Vector3[] losPos = new Vector3[ 4 ];
		// 캐릭터 원점...
		losPos[0] = new Vector3( 0.0f, 0.0f, 0.0f );

		// 카메라가 바라보는 방향의 왼쪽 오른쪽
		losPos[1] = new Vector3( 0, occlusionHeight, 0.0f );
		losPos[2] = new Vector3( occlusionWidth, 0.0f, 0.0f );
		losPos[3] = new Vector3( -occlusionWidth, 0.0f, 0.0f );

		foreach( Vector3 pos in losPos )
		{
			// 카메라의 로컬 포인트를 월드포인트로 바꿔주어,
			Vector3 offsetWorldDir = transform.TransformDirection( pos );
			Gizmos.DrawRay( targetPos + offsetWorldDir, ( finalPos - targetPos ) * castDistanceRate );
		}//end foreach
	}//end func OnDrawGizmos


	private void ProcessHittedObject()
	{
		float fadeDelta = fadeSpeed * Time.deltaTime;
		for (int i = 0; i < fadedOutObjects.Count; i++)
		{
			FadeoutLOSInfo losInfo = (FadeoutLOSInfo)fadedOutObjects[i];

			if ( losInfo.needFadeOut == true )
			{
				FadeOutObject( losInfo, fadeDelta );
			}//end if
			else
			{
				bool isOut = false;
				FadeInObject( losInfo, fadeDelta, out isOut );

				if(isOut == true)
				{
					ParticleRenderer particleRenderer = (losInfo.renderer as ParticleRenderer);
					if( particleRenderer != null )
						particleRenderer.enabled = true;

					fadedOutObjects.RemoveAt(i);
					i -= 1;
				}//end if
			}//end else
		}//end for
	}//end func ProcessHittedObject


	private void FadeOutObject( FadeoutLOSInfo fade, float fadeDelta )
	{
		string colorName;

		if( fade.renderer.sharedMaterial.HasProperty("_TintColor") == true )
		{
			colorName = "_TintColor";
		}//end if
		else
		{
			colorName = "_Color";
		}//end else

		for( int i = 0; i < fade.alphaMaterials.Length; i++ )
		{
			float alpha = 0;
			if( isSmooth )
			{
		        Color oldColor = fade.alphaMaterials[i].GetColor(colorName);
		        alpha = oldColor.a;
		        alpha -= fadeDelta;
		        alpha = Mathf.Max(alpha, fadedOutAlpha);

				if( alpha == fadedOutAlpha
				 && fade.renderer.enabled == true )
				{
					fade.renderer.enabled = false;
				}//end if
			}//end if
			else
			{
				alpha = fadedOutAlpha;
			}//end else
			Color newColor = new Color(fade.alphaMaterials[i].color.r, fade.alphaMaterials[i].color.g, fade.alphaMaterials[i].color.b, alpha);
			fade.alphaMaterials[i].SetColor(colorName, newColor);
		}//end for
	}//end func FadeOutObject


	private void FadeInObject( FadeoutLOSInfo fade, float fadeDelta, out bool isOut )
    {
		isOut = false;
		int	outCount = 0;

		if( fade.renderer.enabled == false )
		{
			fade.renderer.enabled = true;
		}//end if


		if( isSmooth )
		{
			string colorName;

			if( fade.renderer.sharedMaterial.HasProperty("_TintColor") == true )
			{
				colorName = "_TintColor";
			}//end if
			else
			{
				colorName = "_Color";
			}//end else

			foreach( Material m in fade.alphaMaterials )
			{
		        Color oldColor = m.GetColor(colorName);
		        float alpha = oldColor.a;
		        alpha += fadeDelta;
		        alpha = Mathf.Min(alpha, 1);

		        Color newColor = new Color(m.color.r, m.color.g, m.color.b, alpha);
		        m.SetColor(colorName, newColor);

				if( alpha >= 0.99f )
				{
					outCount++;
				}//end if
			}//end foreach
		}//end if
		else
		{
			outCount = fade.alphaMaterials.Length;
		}//end else


		if( outCount == fade.alphaMaterials.Length )
		{
			if( fade.renderer )
			{
				fade.renderer.sharedMaterials = fade.originalMaterials;
			}//end if

			foreach( Material m in fade.alphaMaterials )
			{
				Destroy( m );
			}//end foreach

			isOut = true;
		}//end if
    }//end func FadeInObject


	private class FadeoutLOSInfo
	{
		public Renderer		renderer;
		public Material[]	originalMaterials;
		public Material[]	alphaMaterials;

        public bool isCollider;
        public bool needFadeOut = true;
    }//end class FadeoutLOSInfo


	// Update is called once per frame
	void Update()
	{
	}//end func Update


	private void LateUpdate()
	{
		// ComMyGameTick 대신에 MonoBehavior update를 사용하려면,
		// 이 부분을 그대로 사용해 주면 됩니다.

		if( target != null && isTickDriven == false )
		{
			Tick( tickTime );
		}//end if
	}//end func LateUpdate


	private void Tick( float tapTickTime )
	{
		RayCastFiveDir();
		ProcessHittedObject();
	}//end func Tick


	private void OnDestroy()
	{
		ComMyTick gameTick = gameObject.GetComponent<ComMyTick>();
		if( gameTick != null )
		{
			Destroy( gameTick );
		}//end if

		foreach( FadeoutLOSInfo losInfo in fadedOutObjects )
		{
			if( losInfo.renderer )
			{
				losInfo.renderer.enabled = true;
				losInfo.renderer.sharedMaterials = losInfo.originalMaterials;
			}//end if

			foreach( Material m in losInfo.alphaMaterials )
			{
				Destroy( m );
			}//end foreach
		}//end foreach
		fadedOutObjects.Clear();

		target = null;
	}//end func OnDestroy
}//end class MyFadeoutLineOfSight
