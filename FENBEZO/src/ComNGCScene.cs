using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 씬을 표현하는 스크립트 (모든 Monster 및 Guide 등은 이 스크립트의 자식 오브젝트 로드 후 생성 됨)
/// </summary>
public abstract class ComNGCScene : MonoBehaviour {
	// Scene 식별 ID
	protected DefineSystem.NGC_SCENE_ID sceneID = DefineSystem.NGC_SCENE_ID.NONE;
	
	//----------------------------------------------------------------------------------
	// released function 용 Object List
	protected static List<Object>	releaseList = new List<Object>();
	
	
	//----------------------------------------------------------------------------------
	// virtual functions
	protected abstract void OnTerminate();
	protected abstract void OnAwake();
	
	protected virtual void OnTick( float elapsedTime ) {
	}
	
	
	public static void AddReleaseList( Object go ) {
		if( null == releaseList ) {
			releaseList = new List<Object>();
		}
		
		releaseList.Add( go );
	}
	
	protected static void ClearReleaseList() {
		if( null == releaseList ) {
			return;
		}
		
		if( 0 == releaseList.Count ) {
			return;
		}
		
		for( int i = 0 ; i < releaseList.Count ; i++ ) {
			Object.Destroy( releaseList[i] );
		}
		
		releaseList.Clear();
	}
	
	
	//----------------------------------------------------------------------------------
	// Properties
	
	/// <summary>
	/// Gets the scene identifier.
	/// </summary>
	/// <value>The scene identifier.</value>
	public DefineSystem.NGC_SCENE_ID SceneID {
		get { return sceneID; }
	}
	
	void Awake() {
		if( null == ComNGCApp.root ) {
			ComNGCApp.ApplicationQuit();
		}

		OnAwake();
		
		ComNGCApp.root.CurScene = this;
	}
	
	public void Terminate() {
		OnTerminate();
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void Tick( float elapsedTime, object args ) {
		OnTick( elapsedTime );
	}
}
