/*
 * Routes text commands to the trail components listed on an object's FLComPivot. Until Initialize
 * finds a pivot, every call does nothing. On takes an "index,duration" message: for example,
 * "1,0.5" starts trail 1 and sets its time to 0.5, while a duration of zero or less keeps the
 * trail's current time.
 */
using UnityEngine;
using System.Collections.Generic;

public class FLTronTrailList
{
	private const char SPLIT = ',';
	
	private List< FLComFXTronTrail >	tronTrailList;

	public void Initialize( GameObject obj )
	{
		FLComPivot comPivot = obj.GetComponent< FLComPivot >();
		if( comPivot != null )
		{
			tronTrailList	= comPivot.tronTrailList;
		}
	}
	
	public void On( string msg )
	{
		if( tronTrailList == null )
			return;
		
		string[] arg	= msg.Split( new char[] { SPLIT } );
		if( arg.Length != 2 )
			return;
		
		// Index
		int id = 0;
		if( int.TryParse( arg[ 0 ], out id ) == false )
			return;

		// Time
		float duration = 0f;
		if( float.TryParse( arg[ 1 ], out duration ) == false )
			return;
		
		if( id < 0 || id >= tronTrailList.Count )
			return;
		
		tronTrailList[ id ].SetUpdate( true );
		
		if( duration > 0f )
			tronTrailList[ id ].SetTime( duration );
	}
	
	public void Off( int idx )
	{
		if( tronTrailList == null )
			return;
		
		if( idx < 0 || idx >= tronTrailList.Count )
			return;
		
		tronTrailList[ idx ].SetUpdate( false );		
	}
	
	public void AllOff()
	{
		if( tronTrailList == null )
			return;
	}
}
