// Stand-in for Unity's standard Image Effects (GrayscaleEffect): a grayscale pass on a camera. Nothing is
// rendered here; the game only turns the component on and off.
using UnityEngine;

public class GrayscaleEffect : MonoBehaviour
{
}
