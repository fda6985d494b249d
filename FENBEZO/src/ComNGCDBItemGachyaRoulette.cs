/*
 * Holds NGCDBItemGachyaRoulette rows in a serialized list; that row type declares no fields.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBItemGachyaRoulette")]
public class ComNGCDBItemGachyaRoulette : MonoBehaviour
{
    public List<NGCDBItemGachyaRoulette> dataInfoList = new List<NGCDBItemGachyaRoulette>();  		//リストで持っている
}
