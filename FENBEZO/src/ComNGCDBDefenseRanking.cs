/*
 * Unity component that holds NGCDBDefenseRanking rows in a serialized list;
 * NGCDBDefenseRankingComparer can order them.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBDefenseRanking")]
public class ComNGCDBDefenseRanking : MonoBehaviour
{
    public List<NGCDBDefenseRanking> dataInfoList = new List<NGCDBDefenseRanking>();  		//リストで持っている
}
