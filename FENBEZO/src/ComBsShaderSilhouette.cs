/*
 * Replaces the material of every child MeshRenderer and SkinnedMeshRenderer with a new silhouette
 * material. Its _BaseColor comes from shared data and it keeps the original main texture. Each
 * entry stores the renderer, its original material and the created material. Revert puts the
 * originals back, destroys the created materials and empties the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class ComBsShaderSilhouette : MonoBehaviour
{
    public class MaterialInfo
    {
        public Material originalMaterial = null;
        public Material silhouetteMaterial = null;
        public Renderer renderer = null;
    }

    private List<MaterialInfo> materialInfoList = new List<MaterialInfo>();

    public void Initailize()
    {
        MakeMaterials();
    }

    public void Revert()
    {
        foreach (MaterialInfo info in materialInfoList)
        {
            // The original is restored before the silhouette material is destroyed, so the
            // renderer never points at a destroyed material.
            info.renderer.sharedMaterial = info.originalMaterial;
            Destroy(info.silhouetteMaterial);
        }
        materialInfoList.Clear();
    }

    public void Destroy()
    {
        Revert();
        Destroy(this);
    }

    private void MakeMaterials()
    {
        // SkinnedMeshRenderer does not derive from MeshRenderer, so the two renderer kinds are
        // collected in separate passes.
        Renderer[] childList = GetComponentsInChildren<MeshRenderer>();
        if (childList != null)
        {
            foreach (Renderer childRenderer in childList)
            {
                SetMaterial(childRenderer);
            }
        }

        Renderer[] childList2 = GetComponentsInChildren<SkinnedMeshRenderer>();
        if (childList2 != null)
        {
            foreach (Renderer childRenderer in childList2)
            {
                SetMaterial(childRenderer);
            }
        }

    }

    private void SetMaterial(Renderer renderer)
    {
        MaterialInfo info = new MaterialInfo();
        // Taken from sharedMaterial before the swap, so Revert restores the asset itself.
        info.originalMaterial = renderer.sharedMaterial;
        info.renderer = renderer;

        Material newMaterial = new Material(Shader.Find("Mobile/BS/Silhouette"));

        if (newMaterial != null)
        {
            SetSilhouetteInfo(info.originalMaterial, newMaterial);
            newMaterial.mainTexture = info.originalMaterial.mainTexture;
            renderer.material = newMaterial;
            info.silhouetteMaterial = newMaterial;
            materialInfoList.Add(info);
        }
    }

    private void SetSilhouetteInfo(Material originMat, Material material)
    {
        material.SetColor("_BaseColor", NGCDataMgr.Instance.DataVar.shaderEffect.silhouette.color);
    }
}
