/*
 * Change/revert handler for a character's revival look. It drives _AlphaIntensity and _AlphaColor
 * on both the base and awake skinned renderers. The constructor records the base renderer's
 * current values as the baseline. Start applies the target values, the fade callbacks scale only
 * the intensity by progress, and End or OnRevert writes the baseline back to both renderers.
 */
using UnityEngine;
using System.Collections.Generic;
using SolriRel;

public class NGCChangeRevertRevival : FLChangeRevert, FLIChangeRevertProcFade
{
    // ---------------------------------------------------------
	// variable
    private List<SkinnedMeshRenderer> srList = new List<SkinnedMeshRenderer>() ;
	
    private float                             baseIntensity;
    private Color                             baseIAlphaColor;

    private NGCArgsCRRevivalOrigin        origin = null;
    private NGCArgsCRRevivalChange    saveChange = null;
    private NGCArgsCRRevivalChange   applyChange = null;

    // ---------------------------------------------------------
    // function
    public NGCChangeRevertRevival(object originArgs, object saveChangeArgs) : base(originArgs, saveChangeArgs)
    {
        origin = originArgs as NGCArgsCRRevivalOrigin;
        // The base renderer comes first and the awake renderer second; every loop below treats
        // both the same way.
        srList.Add(origin.BSCharacter.BaseSR);
        srList.Add(origin.BSCharacter.AwakeSR);
        // The baseline is read from the base renderer only, so on revert the awake renderer gets
        // the base renderer's values.
        baseIntensity = origin.BSCharacter.BaseSR.renderer.material.GetFloat("_AlphaIntensity");
        baseIAlphaColor = origin.BSCharacter.BaseSR.renderer.material.GetColor("_AlphaColor");
    }

    protected override void OnSetSaveChangeArgs(object saveChangeArgs)
    {
        saveChange = saveChangeArgs as NGCArgsCRRevivalChange;
    }

    protected override void OnSetApplyChangeArgs(object applyChangeArgs)
    {
        applyChange = applyChangeArgs as NGCArgsCRRevivalChange;
    }

    protected override void OnRevert()
    {
        foreach(SkinnedMeshRenderer sr in srList)
        {
            sr.material.SetFloat("_AlphaIntensity", baseIntensity);
            sr.material.SetColor("_AlphaColor", baseIAlphaColor);
        }
    }

    protected override void OnChangeValue()
    {
        foreach(SkinnedMeshRenderer sr in srList)
        {
            sr.material.SetFloat("_AlphaIntensity", applyChange.Intensity);
            sr.material.SetColor("_AlphaColor", applyChange.AlphaColor);
        }
        
    }

	// ---------------------------------------------------------
	// FLIChangeRevertProc
	public void Start()
	{
		// Reads the target from the base class's applyChangeArgs before applying it, so Start
		// works even if OnSetApplyChangeArgs has not run.
		applyChange = applyChangeArgs as NGCArgsCRRevivalChange;
		OnChangeValue();
	}

	public void StartFadeInOut()
	{
	}
	public void FadInOut(float progress)
	{
		foreach(SkinnedMeshRenderer sr in srList)
	    {
	        // Raises the intensity from 0 to the target as progress goes from 0 to 1. With
	        // Intensity 2, progress 0.25 gives 0.5. The colour is left unchanged.
	        sr.material.SetFloat("_AlphaIntensity", progress * applyChange.Intensity);
	    }
	}

	public void StartFadeOutIn()
	{
	}
	public void FadOutIn(float progress)
	{
		foreach(SkinnedMeshRenderer sr in srList)
		{
			// The reverse of FadInOut: with Intensity 2, progress 0.25 gives 1.5.
			sr.material.SetFloat("_AlphaIntensity", ( 1.0f - progress) * applyChange.Intensity);
		}
	}

	public void StartStay()
	{
	}
	public void Stay(float progress)
	{
	}
	public void End()
	{
		OnRevert() ;
		
	}
}
