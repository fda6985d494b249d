using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDBResMapData")]
public class ComNGCDBResMapData : MonoBehaviour
{
	public NGCResMapData mapData;
}
