// Stand-in for NGUI (UIFont): a bitmap font asset. The game only passes it around and compares
// its name (from UnityEngine.Object), so it holds nothing more.
using UnityEngine;

public class UIFont : MonoBehaviour
{
}
