/*
 * Maps a list index to a row-major grid position, stepping from m_StartPosition by m_Interval,
 * with m_ListSize.x as the column count.
 */
using UnityEngine;
using SolriRel;

[ExecuteInEditMode]
public class Util_ListPositionCalculator : MonoBehaviour
{
	public Transform	m_BasePosition = null;
	
	public Transform	m_NextXPosition = null;
	public Transform	m_NextYPosition = null;
	
	public Vector3  m_StartPosition;
	public Vector2	m_Interval;
	
	public Vector2	m_ListSize;
	
	public bool 	m_MakePositionData = false;
	public bool		m_MakeObjectUsingData = false;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public Vector3 convertIndexToPosition(int index_)
	{
		// With 4 columns, index 6 is column 2, row 1, giving offset (2 × m_Interval.x, 1 ×
		// m_Interval.y).
		int x1 = index_ % (int)m_ListSize.x;
		int y1 = index_ / (int)m_ListSize.x;
		return m_StartPosition + new Vector3( x1 * m_Interval.x, y1 * m_Interval.y, 0 );
	}
	
	void makePositionData()
	{
		
	}
	
	void makeObjectUsingData()
	{
		
	}
	
}
