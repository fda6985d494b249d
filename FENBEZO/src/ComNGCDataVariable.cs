using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/Single/ComNGCDataVariable")]
public class ComNGCDataVariable : MonoBehaviour
{
	public NGCDataVariable dataVar = new NGCDataVariable ();
}
