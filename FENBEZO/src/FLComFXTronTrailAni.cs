/*
 * Draws a ribbon trail for an animated unit's swing. SetUpdate(true) samples the unit's current
 * clip at spaceTime steps up to endTime and stores this object's world position and up direction
 * at each step as a section. LateUpdate then rebuilds a strip mesh from those sections every frame
 * until the clip's time passes endTime, fading colour and U coordinate by each section's time.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[AddComponentMenu("SolriRel/FX/TronTrailAni")]
public class FLComFXTronTrailAni : MonoBehaviour
{
	public class TronTrailSection 
	{
		public float 		time;
	    public Vector3   	point = Vector3.zero;
	    public Vector3   	upDir = Vector3.zero;
	}	

	public ComBSUnit unit;
	public float spaceTime;
	public float endTime;
	
	public float height = 2.0f;
	public float frameTime = 2.0f;
	private bool alwaysUp;
	
	public Color startColor = Color.white;
	public Color endColor = new Color(1, 1, 1, 0); 

	public Texture defaultTexture;
	
	public bool update=false;
	
    private List<TronTrailSection> sections = new List<TronTrailSection>();
   	private MeshFilter mf;	
	
	private float laAniTime;
	
	private ComBSAnimation comBSAni = null;
	
	void Awake()
	{
		mf = GetComponent<MeshFilter>();
		update=false;
	}
		
	void Start()
	{       
		if( unit == null)
			return;
			
		comBSAni = unit.BSAnimation;
    	// This overwrites any texture set in the inspector with the material's current texture,
    	// which SetDefaultTexture later puts back.
    	defaultTexture = renderer.material.mainTexture;
	}
	
	void Update()
	{
		if( !update )
			return;
	}

    void LateUpdate ()
    {
		if( !update )
			return;
			
		// The playback time of the unit's current clip drives the trail; once it passes endTime,
		// the mesh is cleared and drawing stops until the next SetUpdate(true).
		laAniTime = comBSAni.animationGameObject.animation[comBSAni.CurAniClip.name].time;
		if(laAniTime > endTime)
		{
			update = false;
			mf.mesh.Clear();
			return;
		}
			
		mf.mesh.Clear();	
		
		if( sections.Count < 2 )
        {
            return;
        }
		
		Vector3[] newVertices = new Vector3[sections.Count * 2];
		Color[] newColors	 = new Color[sections.Count * 2];
		Vector2[] newUV = new Vector2[sections.Count * 2];
		
		TronTrailSection section = sections[0];
		// Sections hold world positions, so each frame they are converted into this object's local
		// space, which keeps the strip fixed in the world while the object moves.
		Matrix4x4 m = transform.worldToLocalMatrix;
		for (int i =0; i < sections.Count; i++)
		{
			section = sections[i];
			float p =0.0f;
			// Section 0 is the latest sample and gets 0; each other section gets (endTime - time)
			// / frameTime clamped to 0..1, so endTime 1, frameTime 2 and time 0.5 give 0.25.
			if( i != 0 )
				p = Mathf.Clamp01( (endTime-section.time)/frameTime );

			float q =0.0f;
			if( i != 0 )
				q = Mathf.Clamp01( (endTime-section.time)/frameTime );
			
			// Calculate up vector.
			Vector3 up = section.upDir;
			
			newVertices[i*2] = m.MultiplyPoint( section.point );
			newVertices[i*2+1] = m.MultiplyPoint( section.point + up * height );
			
			newUV[i*2] = new Vector2(p, 0);
			newUV[i*2+1] = new Vector2(p, 1);

			// Fade color using period.
			Color color = Color.Lerp( startColor, endColor, q );
			newColors[i*2] = color;
			newColors[i*2+1] = color;
		}
		
		// Build triangles
		int[] newTriangles = new int[(this.sections.Count-1) * 2 *3];
		// Each pair of neighbouring sections forms a quad of two triangles over vertices 2i to
		// 2i+3; for example, three sections give 12 indices.
		for (int i =0; i < newTriangles.Length/6; i++)
		{
			newTriangles[i*6] = i * 2;
			newTriangles[i*6+1] = i * 2+1;
			newTriangles[i*6+2] = i * 2+2;
			
			newTriangles[i*6+3] = i * 2+2;
			newTriangles[i*6+4] = i * 2+1;
			newTriangles[i*6+5] = i * 2+3; 
		}
		
		mf.mesh.vertices = newVertices;
		mf.mesh.colors = newColors;
		mf.mesh.uv = newUV;
		mf.mesh.triangles = newTriangles;
	}	

	/// <summary>
	/// Sets the update.
	/// </summary>
	/// <param name="_update">Is update</param>
	public void SetUpdate( bool _update )
	{
		if( _update )
		{
			update = _update;
			this.sections.Clear ();
			mf.mesh.Clear ();
			AddFirstSection();
		}
	}
	
	/// <summary>
	/// Adds the first section.
	/// </summary>
	public void AddFirstSection()
	{
		float curTime = comBSAni.animationGameObject.animation[comBSAni.CurAniClip.name].time;
		float curframeTime = curTime + spaceTime;
		// spaceTime must be positive for this loop to end; samples start one step after the
		// current clip time and run up to endTime.
		while( curframeTime <= endTime )
		// 첨부터 끝까지의 시간동안 만들어 낸다.
		{
			// This poses the sampled animation object at curframeTime before this object's
			// position and up direction are read.
			comBSAni.animationGameObject.gameObject.SampleAnimation(comBSAni.CurAniClip.clip, curframeTime);
			
			TronTrailSection sec = new TronTrailSection();
            sec.point =gameObject.transform.position;
            if (this.alwaysUp)
            {
                sec.upDir = Vector3.up;
            }
            else
            {
                sec.upDir = gameObject.transform.TransformDirection( Vector3.up );
            }
            sec.time = curframeTime;
            // Inserting at the front leaves the list ordered from the latest time to the earliest.
            this.sections.Insert(0, sec);

			curframeTime += spaceTime;
		}
		
	}
	
	/// <summary>
	/// Sets the time.
	/// </summary>
	/// <param name="_time">Time</param>	
	public void SetTime( float _time )
	{
		this.frameTime = _time;
	}
	
	/// <summary>
	/// UnImplemented.
	/// 예정 없음.
	/// </summary>
	/// <param name="_textureName">Texture name</param>		
	public void SetTexture( string _textureName )
	{
	}
	
	/// <summary>
	/// Sets the default texture.
	/// </summary>
	public void SetDefaultTexture()
	{
        renderer.material.mainTexture = defaultTexture;	
	}
}
