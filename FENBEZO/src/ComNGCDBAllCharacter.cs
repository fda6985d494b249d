/*
 * Empty component under the component menu; it holds no data or behaviour.
 */
using UnityEngine;

[AddComponentMenu ("BS/SystemDataNG/All/Character")]
public class ComNGCDBAllCharacter : MonoBehaviour
{
}
