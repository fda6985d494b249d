/*
 * Morphs a mesh by blending vertex positions between two neighbouring entries of the meshes array.
 * Awake checks for at least two non-null meshes with equal vertex counts and puts the first into a
 * per-object mesh. Update then advances a time value, SetMorph splits it into a pair index and a
 * blend weight, and SetComplexMorph writes the blended vertices.
 */
using UnityEngine;
using System;

[AddComponentMenu("SolriRel/FX/MeshMorph")]
[RequireComponent(typeof(MeshFilter))]
public class FLComFXMeshMorph : MonoBehaviour
{
	public bool animateAutomatically = true;
	public float oneLoopLength = 1.0f;
	public WrapMode wrapMode = WrapMode.Loop;

	public Mesh[] meshes;
	private float autoMaticTime;

	private Mesh mesh;

	private int srcMesh = -1;
	private int dstMesh = -1;
	private int weight = -1;
	
	/// <summary>
	/// Sets the complex morph.
	/// </summary>
	/// <param name="_srcIndex">Source Mesh Index</param>
	/// <param name="_dstIndex">Destination Mesh Index.</param>
	/// <param name="_t">The interpolation parameter.</param>
	public void SetComplexMorph( int _srcIndex, int _dstIndex, float _t )
	{
		// Redundant Calculation
		if( srcMesh == _srcIndex && dstMesh == _dstIndex && Mathf.Approximately( weight, _t ) )
			return;
		
		// Mixing			
		Vector3[] srcVertices = meshes[ _srcIndex ].vertices;
		Vector3[] dstVertices = meshes[ _dstIndex ].vertices;
		Vector3[] vertices	= new Vector3[ mesh.vertexCount ];
		
		for( int i = 0; i < vertices.Length; ++i )
			vertices[ i ] = Vector3.Lerp( srcVertices[ i ], dstVertices[ i ], _t );

		mesh.vertices = vertices;
		mesh.RecalculateBounds();		
	}
	
	/// <summary>
	/// Sets the morph.
	/// </summary>
	/// <param name="_t">The interpolation parameter.</param>
	public void SetMorph ( float _t )
	{
		// The integer part picks the pair and the fraction becomes the weight. With four meshes, t
		// 1.3 blends mesh 1 toward mesh 2 at 0.3, and t 3 clamps to pair 2 with weight 1, which
		// shows mesh 3.
		int	index = (int)_t;
		index = Mathf.Clamp( index, 0, this.meshes.Length - 2 );
		
		float weight = _t - index;
		weight = Mathf.Clamp( _t - index, 0, 1 );

		SetComplexMorph( index, index + 1, weight );
	}

	void Awake()
	{
		this.enabled = animateAutomatically;
		
		MeshFilter sourceMeshFilter = GetComponent<MeshFilter>();
		
		for ( int i = 0; i < this.meshes.Length; i ++ )
		{
			if ( this.meshes[ i ] == null )
			{
				animateAutomatically = false;
				return;
			}
		}
		
		if ( this.meshes.Length < 2 )
		{
			animateAutomatically = false;
			return;
		}
				
		sourceMeshFilter.sharedMesh = this.meshes[ 0 ];
		// Reading mesh after setting sharedMesh gives this filter its own copy, so writing
		// vertices later does not alter the meshes[0] asset.
		mesh = sourceMeshFilter.mesh;
		int vertexCount = mesh.vertexCount;
				
		for ( int i = 0; i < this.meshes.Length; i ++ )
		{
			if ( this.meshes[ i ].vertexCount != vertexCount )
			{
				animateAutomatically = false;				
				return;
			}
		}
	}

	void Update()
	{
		if ( animateAutomatically )
		{
			// One loop crosses all meshes.Length - 1 pairs in oneLoopLength seconds; for example,
			// four meshes and a 1.5 second loop advance 2 units per second.
			float length = Time.deltaTime * ( meshes.Length -1 ) / oneLoopLength;

			autoMaticTime += length;

			float t;
			if ( wrapMode == WrapMode.Loop )
			{
				t = Mathf.Repeat( autoMaticTime, meshes.Length-1 );
			}
			else if ( wrapMode == WrapMode.PingPong )
			{
				t = Mathf.PingPong( autoMaticTime, meshes.Length-1 );
			}
			else
			{
				t = Mathf.Clamp( autoMaticTime, 0, meshes.Length-1 );
			}

			SetMorph( t );
		}
	}
}
