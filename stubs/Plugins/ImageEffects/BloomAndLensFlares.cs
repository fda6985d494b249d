// Stand-in for Unity's standard Image Effects (BloomAndLensFlares): a bloom and lens-flare pass on a camera.
// Nothing is rendered here; the game only turns the component on and off.
using UnityEngine;

public class BloomAndLensFlares : MonoBehaviour
{
}
