/*
 * Component that gives a monster a pulsing rim glow. Initailize takes the rim parameters from the
 * monster's rimInfoList at index SHADER_ARG_1. It then replaces the material of each child skinned
 * mesh renderer with a new rim material that copies the shader properties the original has. Update
 * drives _RimAmount over time. Revert destroys the created materials, puts the originals back and
 * empties the list, which stops the animation.
 */
using UnityEngine;
using System.Collections.Generic;

public class ComBSShaderRim : MonoBehaviour
{
    public class MaterialInfo
    {
        public Material originalMaterial = null;
        public Renderer renderer = null;
    }

    private List<MaterialInfo> materialInfoList = new List<MaterialInfo>();
    private ComBSObject bsGO = null;

    private float curElapsedTime = 0.0f;
    /// <summary>
    /// These defaults (bias 1, speed 0, scale 0) give a constant _RimAmount of 1. They stay in
    /// force for non-monsters or when the index is out of range.
    /// </summary>
    public float rimAmountBias = 1.0f;
    public float rimAmountSpeed = 0.0f;
    public float rimAmountScale = 0.0f;

    public void Initailize(ComBSObject bsGO)
    {
        this.bsGO = bsGO;
        curElapsedTime = 0;

        ComBSMonster mon = bsGO as ComBSMonster;
        if ( mon != null )
        {
            int shaderArg1 = mon.DBMonster.SHADER_ARG_1 ;
            if ( mon.rimInfoList.Count > shaderArg1 )
            {
                BSRimInfo info = mon.rimInfoList[shaderArg1];
                rimAmountBias = info.rimAmountBias ;
                rimAmountSpeed = info.rimAmountSpeed;
                rimAmountScale = info.rimAmountScale;
            }

        }

        MakeMaterials() ;
    }

    public void Revert()
    {
        foreach ( MaterialInfo info in materialInfoList )
        {
            // sharedMaterial here is the rim material created in SetMaterial, so it is destroyed
            // before the original is put back.
            Destroy(info.renderer.sharedMaterial);
            info.renderer.material = info.originalMaterial;
        }
        materialInfoList.Clear();
    }

    /// <summary>
    /// Inside this method, Destroy(this) takes an argument, so it binds to
    /// UnityEngine.Object.Destroy and removes the component after the materials are restored.
    /// </summary>
    public void Destroy()
    {
        Revert();
        Destroy(this);
    }

    private void MakeMaterials()
    {
        Renderer[] childList = GetComponentsInChildren<SkinnedMeshRenderer>();
        if ( childList != null )
        {
            foreach ( Renderer childRenderer in childList )
            {
                SetMaterial(childRenderer) ;
            }
        }
    }

    private void SetMaterial(Renderer renderer)
    {
        MaterialInfo info = new MaterialInfo();
        // The original is read through sharedMaterial before it is replaced, so the stored
        // reference is the asset itself and not a new instance.
        info.originalMaterial = renderer.sharedMaterial;
        info.renderer = renderer;

        Material newmaterial = new Material(Shader.Find("Mobile/BS/Bumped Specular Self Rim_u")); 

        if (newmaterial != null)
        {
            // The colours and rim factor come from the same rimInfoList entry. Specular, bump and
            // self-illumination values are copied only when the original material has them.
            SetRimInfo(info.originalMaterial, newmaterial);
            newmaterial.mainTexture = info.originalMaterial.mainTexture;
            renderer.material = newmaterial;

            materialInfoList.Add(info);
            // Sets a starting _RimAmount as soon as each renderer is converted, before the first
            // Update.
            UpdateRimAmount();
        }
    }

    private void SetRimInfo(Material originMat, Material material)
    {
        ComBSMonster mon = bsGO as ComBSMonster;
        if (mon != null)
        {
            int shaderArg1 = mon.DBMonster.SHADER_ARG_1 ;
            if (mon.rimInfoList.Count > shaderArg1 )
            {
                BSRimInfo info = mon.rimInfoList[shaderArg1];

                material.SetColor("_Color", info.mainColor);
                material.SetColor("_RimColor", info.rimColor);
                material.SetVector("_RimFactor", info.rimFactor);

                if (originMat.HasProperty("_Shininess")) material.SetFloat("_Shininess", originMat.GetFloat("_Shininess"));
                if (originMat.HasProperty("_SpecPower")) material.SetFloat("_SpecPower", originMat.GetFloat("_SpecPower"));
                if (originMat.HasProperty("_BumpMap")) material.SetTexture("_BumpMap", originMat.GetTexture("_BumpMap"));
                if (originMat.HasProperty("_SelfTex")) material.SetTexture("_SelfTex", originMat.GetTexture("_SelfTex"));
                if (originMat.HasProperty("_SelfColor")) material.SetColor("_SelfColor", originMat.GetColor("_SelfColor"));
                if (originMat.HasProperty("_SlefIntensity"))
                {
                    material.SetFloat("_SlefIntensity", originMat.GetFloat("_SlefIntensity"));
                }
            }
        }
    }

    private void Update()
    {
        UpdateRimAmount();
    }

    /// <summary>
    /// The value is bias + |sin(π·t·speed)·scale|, which repeats every 1/speed seconds. With bias
    /// 1, speed 0.5 and scale 2, it is 3 at t=1 s and 1 at t=2 s.
    /// </summary>
    private void UpdateRimAmount()
    {
        curElapsedTime += Time.deltaTime;

        float curValue = rimAmountBias + Mathf.Abs(Mathf.Sin(Mathf.PI * curElapsedTime * rimAmountSpeed) * rimAmountScale);
        foreach (MaterialInfo info in materialInfoList)
        {
            // sharedMaterial is now the per-renderer rim material, so the write reaches only that
            // renderer.
            info.renderer.sharedMaterial.SetFloat("_RimAmount", curValue);
        }
    }
}
