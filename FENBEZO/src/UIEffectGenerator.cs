/*
 * Spawns one UI effect at a time from effectPrefab, either at effectPivot or under a given parent.
 * It runs the effect's UIEffectProcess startup and returns that process's finishTime, so the
 * caller knows how long the effect lasts. The live instance is held in effect, and further spawns
 * return 0 until it is cleared. SetActive and Destory act on that instance.
 */
using UnityEngine;
using SolriRel;


[AddComponentMenu( "BS/UIEffect/UIEffectGenerator" )]
public class UIEffectGenerator : MonoBehaviour
{
	public GameObject effectPrefab;
	public GameObject effectPivot;
	
	
	GameObject effect;
	
    public bool test = true;

    Rect windowRect = new Rect(0, 0, 100, 100);

    public float Generator() {
        if ( effect == null ) {
            effect = Instantiate( effectPrefab, effectPivot.transform.position, effectPivot.transform.rotation ) as GameObject;
            if ( effect != null ) {
				UIEffectProcess process = effect.GetComponentInChildren<UIEffectProcess>();
				if ( process != null ) {
					process.Startup();
                    
                    // Startup detaches timed parts, so an instance left with no children is
                    // forgotten at once and the next call may spawn again; its process then
                    // destroys it on its next Update.
                    if ( effect.transform.childCount <= 0)
                        effect = null;
					
					return process.finishTime;
				}
            }
			
		}
		// Returns 0 when an effect already exists, instantiation yields nothing, or the prefab has
		// no UIEffectProcess; in that last case effect stays set.
		return 0f;
    }
    public float Generator(Transform trParent)
    {
        if ( effect == null)
        {
            effect = Instantiate( effectPrefab, trParent.position, trParent.rotation) as GameObject;

            if ( effect != null)
            {
                // Parenting keeps the effect moving with trParent.
                effect.transform.parent = trParent;
                UIEffectProcess process = effect.GetComponentInChildren<UIEffectProcess>();
                if (process != null)
                {
                    process.Startup();

                    if ( effect.transform.childCount <= 0)
                        effect = null;

                    return process.finishTime;
                }
            }

        }

        return 0f;
    }

    public void SetActive(bool value)
    {
        if ( effect != null)
            effect.SetActive(value);
    }
    public void Destory()
    {
        if(effect != null)
        {
            UIEffectProcess process = effect.GetComponentInChildren<UIEffectProcess>();
            if (process != null)
            {
                // The process removes its untimed parts and its own object before the whole
                // instance is destroyed.
                process.Destroy();
            }
            Destroy(effect.gameObject);
            effect = null;

        }
    }
}
