/*
 * Fades a game object's renderers out or in by swapping each renderer's material for a
 * cutout-shader copy and driving its _Cutoff value over time. At the end it destroys either the
 * whole object or just this component. Initailize must run before the first Update: it records the
 * settings, resolves the renderers and picks the per-frame step stored in updateFunc, which Update
 * simply calls. A run has an optional wait of startDisapperTime seconds in UpdateCheckStartTime,
 * then a fade of disapperTime seconds, both counted in curElapsedTime. Colliders are switched off
 * while the object is fading out or hidden.
 */
using UnityEngine;

using System.Collections.Generic;

namespace SolriRel
{
    public class AlphaFadeOriginalInfo
    {
        public Material originalMaterial = null;
        public Renderer renderer = null;
    }

    // アルファフェード制御クラス
	public class ComAlphaFade : MonoBehaviour
    {
        public enum FADE_TYPE
        {
            /// <summary>
            /// Cutoff rises from 0 to 1, so the object disappears; its collider is off during the
            /// fade and back on at the end.
            /// </summary>
            FADE_IN_OUT,
            /// <summary>
            /// Renderers are hidden during the wait, then cutoff falls from 1 to 0 so the object
            /// appears.
            /// </summary>
            FADE_OUT_IN,
        }

        public enum COMPLETE_TYPE
        {
            DESTORY_GAMEOBJECT,
            DESTORY_SCRIPT,
        }

        //--------------------------------------------------------
        // Function pointer
        public delegate void DelegateCBFuncWhenComplete(); // Function pointer
        delegate void DelegateCBUpdateFunc();

        //--------------------------------------------------------
        // member variables
        FADE_TYPE fadeType;
        COMPLETE_TYPE completeType;

        float disapperTime = 5.0f;

        float startDisapperTime;
        float curElapsedTime = 0.0f;

        //--------------------------------------------------------
        List<AlphaFadeOriginalInfo> AlphaFadeRenderers = new List<AlphaFadeOriginalInfo>();
        Renderer[] renderers = null;

        //--------------------------------------------------------
        DelegateCBFuncWhenComplete callBackFunc; // Function pointer

        float progress;

        DelegateCBUpdateFunc updateFunc;

        bool isCallInitailize = false;

        string strApplyMat = null;

        //--------------------------------------------------------
        // Public Function

        //--------------------------------------------------------
        // init
        public bool Initailize(FADE_TYPE fadeType, COMPLETE_TYPE completeType, float startDisapperTime, float disapperTime, DelegateCBFuncWhenComplete callBackFunc, Renderer[] renderers)
        {
            return this.Initailize(fadeType, completeType, startDisapperTime, disapperTime, callBackFunc, renderers, null);
        }

        //--------------------------------------------------------
        public bool Initailize(FADE_TYPE fadeType, COMPLETE_TYPE completeType, float startDisapperTime, float disapperTime, DelegateCBFuncWhenComplete callBackFunc, Renderer[] renderers, string strApplyMat)
        {
            this.fadeType = fadeType;
            this.completeType = completeType;
            this.startDisapperTime = startDisapperTime;
            this.disapperTime = disapperTime;

            this.callBackFunc = callBackFunc;
            this.renderers = renderers;

            this.strApplyMat = strApplyMat;


            if( !this.SetRenderers() )
            {
                GameObject.Destroy( this );
                return false;
            }

            // A start time of zero or less skips the wait phase: materials are swapped now and
            // fading begins on the next Update.
            if (startDisapperTime <= 0.0f)
            {
                this.MakeAlphaMaterials();
                SetUpdateDisappearFunc();

                if (fadeType == FADE_TYPE.FADE_IN_OUT)
                {
                    this.EnableCollider(false);
                }
            }
            else
            {
                if (fadeType == FADE_TYPE.FADE_OUT_IN)
                {
                    // FADE_OUT_IN hides the object and switches off its collider for the whole
                    // wait so it can appear later.
                    this.ShowRenderers(false);
                    this.EnableCollider(false);
                }

                this.updateFunc = this.UpdateCheckStartTime;
            }

            isCallInitailize = true;
            return true;
        }

        //--------------------------------------------------------
        public bool Initailize(FADE_TYPE fadeType, COMPLETE_TYPE completeType, float startDisapperTime, float disapperTime, DelegateCBFuncWhenComplete callBackFunc)
        {
            return this.Initailize(fadeType, completeType, startDisapperTime, disapperTime, callBackFunc, null, null);
        }

        //--------------------------------------------------------
        public bool Initailize(FADE_TYPE fadeType, COMPLETE_TYPE completeType, float startDisapperTime, float disapperTime, DelegateCBFuncWhenComplete callBackFunc, string strApplyMat)
        {
            return this.Initailize(fadeType, completeType, startDisapperTime, disapperTime, callBackFunc, null, strApplyMat);
        }

        //--------------------------------------------------------
        void Revert()
        {
            foreach (AlphaFadeOriginalInfo info in AlphaFadeRenderers )
            {
                info.renderer.material = info.originalMaterial;
            }
            AlphaFadeRenderers.Clear();
        }

        //--------------------------------------------------------
        bool SetRenderers()
        {
            if (renderers == null)
            {
                // With no renderers passed, every Renderer on this object and its children takes
                // part.
                renderers = this.GetComponentsInChildren<Renderer>();
            }

            if (renderers == null)
            {
                return false;
            }
            return true;
        }

        //--------------------------------------------------------
        void MakeAlphaMaterials()
        {
            foreach(Renderer renderer in renderers)
            {
                SetAlphaMaterial(renderer);
            }
        }

        //--------------------------------------------------------
        void ShowRenderers(bool isShow)
        {
            foreach (Renderer renderer in renderers)
            {
                renderer.enabled = isShow;
            }
        }

        //--------------------------------------------------------
        void EnableCollider(bool isEnable)
        {
            // Only the Collider and Rigidbody on this game object are touched; a disabled collider
            // goes with a kinematic rigidbody.
            if (this.collider != null)
            {
                this.collider.enabled = isEnable;
            }
            if (this.rigidbody != null)
            {
                this.rigidbody.isKinematic = (!isEnable);
            }
        }

        void Update()
        {
            // updateFunc is assigned only inside Initailize, so Update depends on Initailize
            // having run first.
            this.updateFunc();
        }


        void UpdateCheckStartTime()
        {
            curElapsedTime += Time.deltaTime;

            // 時間が経ったら
            if (curElapsedTime >= startDisapperTime)
            {
                SetUpdateDisappearFunc();        

                // Materials are swapped only now, so the object keeps its original look through
                // the wait.
                MakeAlphaMaterials();

                if (fadeType == FADE_TYPE.FADE_OUT_IN)
                {
                    this.ShowRenderers(true);
                    this.EnableCollider(true);
                }
                else
                {
                    this.EnableCollider(false);
                }

                // Resetting makes the fade time count from the end of the wait; any overshoot past
                // startDisapperTime is dropped.
                curElapsedTime = 0.0f;
            }
        }

        void UpdateDisappearFadeInOut()
        {
            curElapsedTime += Time.deltaTime;

            // Progress is the fraction of the fade done, e.g. 0.5 s into a 2 s fade gives 0.25. A
            // disapperTime of 0 gives infinity, so the fade completes on its first frame.
            progress = (curElapsedTime / disapperTime);

            // 消えた
            if (progress >= 1.0f)
            {
                // Complete runs before any cutoff of 1 or more is written, so the last applied
                // value stays below 1.
                Complete();
                return;
            }

            foreach (AlphaFadeOriginalInfo info in AlphaFadeRenderers)
            {
                info.renderer.material.SetFloat("_Cutoff", progress );
            }

        }


        void UpdateDisappearFadeOutIn()
        {
            curElapsedTime += Time.deltaTime;

            progress = (curElapsedTime / disapperTime);

            // 消えた
            if (progress >= 1.0f)
            {
                Complete();
                return;
            }

            foreach (AlphaFadeOriginalInfo info in AlphaFadeRenderers)
            {
                // Inverted: a progress of 0.25 writes a cutoff of 0.75, so more of the texture
                // shows as time passes.
                info.renderer.material.SetFloat("_Cutoff", (1.0f - progress));
            }
        }

        void SetAlphaMaterial(Renderer renderer)
        {
            AlphaFadeOriginalInfo originalRendererInfo = new AlphaFadeOriginalInfo();

            // Reading renderer.material gives the renderer its own material instance, and that
            // instance is what gets remembered.
            originalRendererInfo.originalMaterial = renderer.material;
            originalRendererInfo.renderer = renderer;

            Material newMat = null;
            if (strApplyMat != null)
            {
                // strApplyMat names a shader for Shader.Find; that shader is expected to expose
                // _Cutoff, which the fade steps write.
                newMat = new Material(Shader.Find(strApplyMat));
            }
            else
            {
                newMat = new Material(Shader.Find("Transparent/Cutout/Diffuse"));
            }

            // Only the main texture is copied across; colors and other properties of the original
            // material are not carried over.
            newMat.mainTexture = originalRendererInfo.originalMaterial.mainTexture;

            renderer.material = newMat;

            AlphaFadeRenderers.Add(originalRendererInfo);
        }

        void SetUpdateDisappearFunc()
        {
            if (fadeType == FADE_TYPE.FADE_IN_OUT)
            {
                this.updateFunc = UpdateDisappearFadeInOut;
            }
            else
            {
                this.updateFunc = UpdateDisappearFadeOutIn;
            }
        }


        void Complete()
        {
            // Only FADE_IN_OUT has its collider off at this point, so only it turns the collider
            // back on.
            if (fadeType == FADE_TYPE.FADE_IN_OUT)
            {
                this.EnableCollider(true);
            }

		    if ( this.callBackFunc != null )
		    {
			    // The callback runs before the destroy request, while this component and its
			    // object are still alive.
			    this.callBackFunc();
		    }


            // DESTORY_GAMEOBJECT removes the faded object itself; otherwise only this component
            // goes and the object keeps the cutout materials.
            if (completeType == COMPLETE_TYPE.DESTORY_GAMEOBJECT)
            {
                GameObject.Destroy(this.gameObject);
            }
            else
            {
                GameObject.Destroy(this);
            }
        }

    };
}
