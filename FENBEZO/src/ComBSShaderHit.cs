/*
 * Plays a hit flash by ramping the "_AlphaIntensity" shader float on every renderer under this
 * object from 0 up to maxAlphaIntensity and back to 0. Initialize leaves the component disabled,
 * and enabling it resets the timer and direction in OnEnable. Update then rises for half of
 * alphaTime, flips revert, falls for the other half, zeroes the value and disables itself.
 */
using UnityEngine;

public class ComBSShaderHit : MonoBehaviour 
{
    // alpha intensity
    private float maxAlphaIntensity;
    
    // 내부 변수
    private float curElapsedTime = 0.0f;
    float alphaTime = 0.0f;
    
    Renderer[] renderers;
    
    bool revert = false;
    
    public bool Initialize( float maxAlphaIntensity, float alphaTime )
    {
        this.maxAlphaIntensity = maxAlphaIntensity;
        // Halved so that the rise and the fall together last alphaTime; for example, 0.4 gives 0.2
        // s each way.
        this.alphaTime = alphaTime / 2;
        
        curElapsedTime = 0.0f;
        this.enabled = false;
        revert = false;
        
        if(SetRenderers() == false)
        {
            return false;
        }
        
        return true;
    }
    
    private bool SetRenderers()
    {
        // Renderers are gathered on the first call and reused by later Initialize calls.
        if(renderers == null)
            renderers = this.GetComponentsInChildren<Renderer>();
        
        if(renderers == null)
            return false;
        
        return true;
    }
    
    void OnEnable()
    {
        curElapsedTime = 0.0f;
        revert = false;
    }
    
	void Update () 
    {
        curElapsedTime += Time.deltaTime;
        
        if(revert == true)
        {
            // 돌아오는 중이라면
            float progress = curElapsedTime / alphaTime;
            if(progress >= 1.0f)
            {
                // renderer를 원래 상태로 돌리고 비활성화
                foreach( Renderer eachRenderer in renderers )
                {
                	eachRenderer.material.SetFloat("_AlphaIntensity",0.0f);
                }
                
                this.enabled = false;
                return;
            }
            
            // 선형으로 돌아오도록
			foreach( Renderer eachRenderer in renderers )
			{
				// Linear fall; for example, 0.05 s into a 0.2 s fall with a maximum of 2 gives (1
				// - 0.25) * 2 = 1.5.
				eachRenderer.material.SetFloat("_AlphaIntensity", (1.0f - progress) * maxAlphaIntensity);
			}
        }
        else        // 증가하는 중이라면
        {
            // 증가중
            float progress = curElapsedTime / alphaTime;
            if(progress >= 1.0f)
            {
                // 증가가 완료되면 되돌아가도록
                revert = true;
                // Resetting the timer makes the falling half also measure from zero.
                curElapsedTime = 0.0f;
                return;
            }
            
			foreach( Renderer eachRenderer in renderers )
			{
				eachRenderer.material.SetFloat("_AlphaIntensity", progress * maxAlphaIntensity);
			}
        }
	}
}
