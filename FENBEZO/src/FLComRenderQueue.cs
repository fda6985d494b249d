/*
 * Gives each material on this renderer its own copy with renderQueue applied at Start, and
 * destroys those copies when the component is destroyed.
 */
using UnityEngine;

//imagesQueueにマテリアルがユニークになっていないとqueueが共有されて意味がないのです
[AddComponentMenu("SolriRel/Util/RenderQueue")]
public class FLComRenderQueue : MonoBehaviour
{
    public int renderQueue;

    public Material[] materials;

    void Start()
    {
        materials = renderer.materials;
        for (int i = 0; i < materials.Length; i++)
        {
            materials[i].renderQueue = renderQueue;
        }
    }

    void Update()
    { 
    
    }

    void OnDestroy()
    {
        for (int i = 0; i < materials.Length; i++)
        {
			Destroy(materials[i]);
        }
        materials = null;
    }
}
