/*
 * Stores public, serialized editing data: a Rect, source and destination edit strings, event names
 * and booleans; it has no methods.
 */
using System.Collections.Generic;

using UnityEngine;

using SolriRel;

public class ComSIETEAnimationEvent : MonoBehaviour
{
    public Rect			positon				= new Rect( 0f, 0f, 0f, 0f );

    public string		stringSrcToEdit		= string.Empty;

    public string		stringDestToEdit	= string.Empty;

    public List<string>	eventNameList		= new List<string>();

    public List<bool>	toggleList			= new List<bool>();
	
}
