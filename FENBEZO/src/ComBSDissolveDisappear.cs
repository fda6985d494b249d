/*
 * Runs a timed dissolve effect on a set of renderers. After an optional delay it swaps each
 * renderer's material for a copy carrying dissolve settings from the owning ComBSObject. It then
 * drives the "_DissAmount" shader float each frame, from 0 toward 1 for FADE_IN_OUT or from 1
 * toward 0 for FADE_OUT_IN. Control passes through a swappable per-frame delegate: Initailize
 * picks either the delay check or the fade step, the delay check switches to the fade step once
 * its time has passed, and the fade step calls Complete when progress reaches 1. Complete restores
 * the original materials, re-enables physics, fires the callback and then destroys either this
 * component or its GameObject.
 */
using UnityEngine;
using System.Collections.Generic;

public class ComBSDissolveDisappear : MonoBehaviour 
{
    /// <summary>
    /// FADE_IN_OUT raises _DissAmount along with progress. FADE_OUT_IN hides the renderers during
    /// the delay, then lowers _DissAmount from 1 to 0.
    /// </summary>
    public enum FADE_TYPE
    {
        FADE_IN_OUT,                // 페이드 in out
        FADE_OUT_IN,                // 페이드 out in
    }

    /// <summary>
    /// Chooses what Complete destroys: the whole GameObject or only this component. In both cases
    /// the callback has already run.
    /// </summary>
    public enum COMPLETE_TYPE
    {
        DESTORY_GAMEOBJECT,         // 페이드 완료 후 게임오브젝트 파괴
        DESTORY_SCRIPT,             // 페이드 완료 후 스크립트 파괴
    }
    
    /// <summary>
    /// Invoked once from Complete, after the original materials are restored and before anything is
    /// destroyed.
    /// </summary>
    public delegate void DelegateCBFuncWhenComplete();
    /// <summary>
    /// Holds whichever per-frame step Update runs; while it is null, Update does nothing.
    /// </summary>
    private delegate void DelegateCBUpdateFunc();
    
    private FADE_TYPE fadeType;
	private COMPLETE_TYPE completeType;
    /// <summary>
    /// A value of zero or less makes Initailize skip the delay phase entirely.
    /// </summary>
    private float startDisapperTime;                // 이 시간이 지나야 disappear가 동작한다.
    /// <summary>
    /// Divisor for progress and overwritten by Initailize. For example, with 2.0, 0.5 s into the
    /// fade gives progress 0.25.
    /// </summary>
    private float disapperTime = 5.0f;              // disapper가 완료되는 시간
	/// <summary>
	/// Shared by the delay and fade phases and reset to 0 between them.
	/// </summary>
	private float curElapsedTime = 0.0f;            // 현재 elapsed time
    private Renderer[] renderers;                   // alpha 처리할 rendere들
    /// <summary>
    /// Stays 0 until the fade phase starts. That is why a freshly swapped material begins at 0 for
    /// FADE_IN_OUT and at 1 for FADE_OUT_IN.
    /// </summary>
    private float progress;                         // 0 ~1 진행도

    private DelegateCBFuncWhenComplete callBackFunc = null;
    private DelegateCBUpdateFunc updateFunc = null;
    
    /// <summary>
    /// When set, it is copied once per renderer as the dissolve material; when null, a cutout
    /// diffuse shader is used instead.
    /// </summary>
    private Material applyMat = null;
    
    // alpha 처리할 renderer 정보들
    List<AlphaFadeOriginalInfo> alphaFadeRenderers = new List<AlphaFadeOriginalInfo>();
    
    /// <summary>
    /// Source of the dissolve shader values and, when it is a ComBSMonster, of rim settings;
    /// SetDissolveInfo reads it without a null check.
    /// </summary>
    private ComBSObject bsGO = null;
    
    /// <summary>
    /// Pairs a renderer with the material it had before the swap, so Revert can put that material
    /// back.
    /// </summary>
    public class AlphaFadeOriginalInfo
    {
        public Material originalMaterial;
        public Renderer renderer;
    }
    
    /// <summary>
    /// Overload without a replacement material, so the cutout diffuse shader is used.
    /// </summary>
    public bool Initailize(ComBSObject bsGO, FADE_TYPE fadeType, COMPLETE_TYPE completeType, float startDisapperTime, float disapperTime, DelegateCBFuncWhenComplete callBackFunc, Renderer[] renderers)
    {
        return Initailize(bsGO, fadeType, completeType, startDisapperTime, disapperTime, callBackFunc, renderers, null);
    }
    
    /// <summary>
    /// Stores the settings, resolves the renderers, then either starts fading at once or arms the
    /// delay step. It returns false and removes this component when SetRenderers fails. Example:
    /// with startDisapperTime 1.5 and FADE_OUT_IN, the renderers are hidden for 1.5 s before the
    /// fade back in begins.
    /// </summary>
    public bool Initailize(ComBSObject bsGO, FADE_TYPE fadeType, COMPLETE_TYPE completeType, float startDisapperTime, float disapperTime, DelegateCBFuncWhenComplete callBackFunc, Renderer[] renderers, Material applyMat)
    {
        this.bsGO = bsGO;
        this.fadeType = fadeType;
		this.completeType = completeType;
        this.startDisapperTime = startDisapperTime;
        this.disapperTime = disapperTime;
        this.callBackFunc = callBackFunc;
        this.renderers = renderers;
        this.applyMat = applyMat;
        
        if(SetRenderers() == false)
        {
            Destroy(this);
			return false;
        }
        
		// With no delay, materials are swapped and the collider is disabled in this same call, and
		// fading starts on the next Update.
		if(startDisapperTime <= 0.0f)
        {
            MakeAlphaMaterials();
            SetUpdateDisappearFunc();
			EnableCollider(false);
        }
        else
        {
			if(fadeType == FADE_TYPE.FADE_OUT_IN)
			{
	            // Kept hidden while waiting, so the object first appears through the dissolve.
	            ShowRenderers(false);
			}
            
            updateFunc = new DelegateCBUpdateFunc(UpdateCheckStartTime);
        }
        
		return true;
    }
    
    /// <summary>
    /// Passing null renderers makes SetRenderers collect every SkinnedMeshRenderer under this
    /// object.
    /// </summary>
    public bool Initailize(ComBSObject bsGO, FADE_TYPE fadeType, COMPLETE_TYPE completeType, float startDisapperTime, float disapperTime, DelegateCBFuncWhenComplete callBackFunc)
    {
        return Initailize(bsGO, fadeType, completeType, startDisapperTime, disapperTime, callBackFunc, null, null);
    }
    
    public bool Initailize(ComBSObject bsGO, FADE_TYPE fadeType, COMPLETE_TYPE completeType, float startDisapperTime, float disapperTime, DelegateCBFuncWhenComplete callBackFunc, Material applyMat)
    {
        return Initailize(bsGO, fadeType, completeType, startDisapperTime, disapperTime, callBackFunc, null, applyMat);
    }
    
    /// <summary>
    /// Destroys each dissolve material made in SetAlphaMaterial and puts back the saved material.
    /// It then empties the list, so a second call does nothing.
    /// </summary>
    private void Revert()
    {
		foreach(AlphaFadeOriginalInfo eachRenderer in alphaFadeRenderers)
		{
			// After the assignment in SetAlphaMaterial, sharedMaterial is that created copy, so
			// this releases it.
			Destroy(eachRenderer.renderer.sharedMaterial);
			eachRenderer.renderer.material = eachRenderer.originalMaterial;
		}
        
        alphaFadeRenderers.Clear();
    }
    
    /// <summary>
    /// Keeps renderers supplied by the caller; otherwise it takes every SkinnedMeshRenderer on this
    /// object and its children.
    /// </summary>
    private bool SetRenderers()
    {
        if(renderers == null)
            renderers = this.GetComponentsInChildren<SkinnedMeshRenderer>();
        
        if(renderers == null)
            return false;
        
        return true;
    }
    
    /// <summary>
    /// Swaps the material on every renderer; this runs once, when the fade phase begins.
    /// </summary>
    private void MakeAlphaMaterials()
    {
        foreach(Renderer eachRenderer in renderers)
        {
            SetAlphaMaterial(eachRenderer);
        }
    }
    
    private void ShowRenderers(bool isShow)
    {
        foreach(Renderer eachRenderer in renderers)
        {
            eachRenderer.enabled = isShow;
        }
    }
    
    /// <summary>
    /// While dissolving, this turns the collider off and makes the rigidbody kinematic; Complete
    /// undoes both. Either component may be absent.
    /// </summary>
    private void EnableCollider(bool isEnable)
    {
        if(collider != null)
            collider.enabled = isEnable;
        
        if(rigidbody != null)
        {
            rigidbody.isKinematic = !isEnable;
        }
    }
    
    void Update()
	{
        if(updateFunc != null)
            updateFunc();
	}
    
    /// <summary>
    /// Delay phase: accumulates time until it reaches startDisapperTime, then switches Update to
    /// the fade step and swaps the materials.
    /// </summary>
    void UpdateCheckStartTime()
    {
        curElapsedTime += Time.deltaTime;
        
        if(curElapsedTime >= startDisapperTime)
        {
            SetUpdateDisappearFunc();
            
            MakeAlphaMaterials();
            
			// FADE_OUT_IN makes the hidden renderers visible again; the collider is disabled here
			// only for FADE_IN_OUT.
			if(fadeType == FADE_TYPE.FADE_OUT_IN)
			{
				ShowRenderers(true);
			}
			else
			{
				EnableCollider(false);
			}
			
			// Without this reset, progress would start already advanced by the length of the
			// delay.
			curElapsedTime = 0.0f;
        }
    }
    
    /// <summary>
    /// Fade step computing progress as elapsed divided by disapperTime; for example, 1.2 s of 4 s
    /// writes 0.3. At 1 or more, Complete runs instead, so the value 1.0 itself is never written.
    /// </summary>
    void UpdateDisappearFadeInOut()
    {        
        curElapsedTime += Time.deltaTime;
        progress = curElapsedTime / disapperTime;
        
        if(progress >= 1.0f)
        {
            Complete();
            return;
        }
        
        foreach(AlphaFadeOriginalInfo eachRenderer in alphaFadeRenderers)
        {
            // _DissAmount 설정
			eachRenderer.renderer.sharedMaterial.SetFloat("_DissAmount", progress);
        }
    }
    
    /// <summary>
    /// Mirror of the in-out step that writes 1 - progress, so 1.2 s of 4 s writes 0.7.
    /// </summary>
    void UpdateDisappearFadeOutIn()
    {
        curElapsedTime += Time.deltaTime;
        progress = curElapsedTime / disapperTime;
        
        if(progress >= 1.0f)
        {
            Complete();
            return;
        }
        
        foreach(AlphaFadeOriginalInfo eachRenderer in alphaFadeRenderers)
        {
            // _DissAmount 설정
			eachRenderer.renderer.sharedMaterial.SetFloat("_DissAmount", 1.0f -progress);
        }
    }
        
    /// <summary>
    /// Saves the current material, builds a new one from applyMat or the cutout diffuse shader,
    /// copies dissolve and surface values into it and carries over the main texture. It then
    /// assigns the new material, records the pair for Revert and sets the starting _DissAmount.
    /// </summary>
    private void SetAlphaMaterial(Renderer renderer)
    {
        AlphaFadeOriginalInfo originalInfo = new AlphaFadeOriginalInfo();
        // Reading renderer.material gives this renderer its own material instance, which Revert
        // later reassigns.
        originalInfo.originalMaterial = renderer.material;
        originalInfo.renderer = renderer;
        
        // bump spec shinny 쉐이더 alpha로 변경
        Material newMaterial = null;
        if(applyMat != null)
        {
            newMaterial = new Material(applyMat);
        }
        else
        {
            newMaterial = new Material( Shader.Find("Transparent/Cutout/Diffuse") );
        }
        
        SetDissolveInfo(originalInfo.originalMaterial, newMaterial);
        
        newMaterial.mainTexture = originalInfo.originalMaterial.mainTexture;
        
        // Once assigned, the new material is what sharedMaterial returns, which the fade steps
        // rely on when they write _DissAmount.
        renderer.material = newMaterial;
        
        // alpha renderer에 추가
        alphaFadeRenderers.Add(originalInfo);
        
        
		// _DissAmount 설정
		originalInfo.renderer.sharedMaterial.SetFloat("_DissAmount", fadeType == FADE_TYPE.FADE_IN_OUT ? progress : 1.0f - progress);
    }
    
    // 쉐이더에 필요했던 속성을 대입
    private void SetDissolveInfo(Material originMat, Material material)
    {
		// Dissolve parameters come from the owning object. Each surface property below is copied
		// only if the original shader defines it; otherwise the new material keeps its own
		// default.
		material.SetFloat("_DissStartAmount", bsGO.dissolveInfo.dissStartAmount);
		material.SetFloat("_DissIlluminate", bsGO.dissolveInfo.dissIlluminate);
		material.SetColor("_DissColor", bsGO.dissolveInfo.dissColor);
		material.SetVector("_DissColorAnimate", bsGO.dissolveInfo.dissColorAnimate);
        
        
        if(originMat.HasProperty( "_Color" ) == true)
            material.SetColor("_Color", originMat.GetColor("_Color"));
            
        if(originMat.HasProperty( "_Shininess" ) == true)
            material.SetFloat("_Shininess", originMat.GetFloat("_Shininess"));
        
        if(originMat.HasProperty( "_SpecPower" ) == true)
            material.SetFloat("_SpecPower", originMat.GetFloat("_SpecPower"));
        
        if(originMat.HasProperty( "_BumpMap" ) == true)
            material.SetTexture("_BumpMap", originMat.GetTexture("_BumpMap"));
        
        if(originMat.HasProperty( "_SelfTex" ) == true)
            material.SetTexture("_SelfTex", originMat.GetTexture("_SelfTex"));
        
        if(originMat.HasProperty( "_SelfColor" ) == true)
            material.SetColor("_SelfColor", originMat.GetColor("_SelfColor"));
        
        if(originMat.HasProperty( "_SlefIntensity" ) == true)
            material.SetFloat("_SlefIntensity", originMat.GetFloat("_SlefIntensity"));
        
        // For monsters whose shader type is BUMP_SPEC_SELF_RIM, SHADER_ARG_1 selects a row of
        // rimInfoList that overrides _Color and adds rim values. An index at or beyond the list
        // count skips this step.
        ComBSMonster monster = bsGO as ComBSMonster;
        if ( monster != null && monster.DBMonster.SHADER_TYPE == 
        DefineNGCGamePlay.SHADER_TYPE.BUMP_SPEC_SELF_RIM )
        {
            int columnIndex = monster.DBMonster.SHADER_ARG_1;
            if ( columnIndex < monster.rimInfoList.Count )
            {
                BSRimInfo info = monster.rimInfoList[columnIndex];
                material.SetColor("_Color", info.mainColor);
                material.SetColor("_RimColor", info.rimColor);
                material.SetVector("_RimFactor", info.rimFactor);
            }
        }

    }
    
    /// <summary>
    /// Picks the fade step by direction; Update starts running it on the next frame.
    /// </summary>
    private void SetUpdateDisappearFunc()
    {
        if(fadeType == FADE_TYPE.FADE_IN_OUT)
        {
            updateFunc = new DelegateCBUpdateFunc(UpdateDisappearFadeInOut);
        }
        else
        {
            updateFunc = new DelegateCBUpdateFunc(UpdateDisappearFadeOutIn);
        }
    }
    
    /// <summary>
    /// Materials are restored and physics re-enabled before the callback runs, and destruction
    /// comes last.
    /// </summary>
    private void Complete()
    {
        Revert();
        EnableCollider(true);
        
        if(callBackFunc != null)
            callBackFunc();
        
		if(completeType == COMPLETE_TYPE.DESTORY_GAMEOBJECT)
	        Destroy(this.gameObject);
		else
		{
			Destroy(this);
		}
    }
    
    
}
