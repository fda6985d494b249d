/*
 * PvP tower object. Awake runs the ComBSObject setup, picks the team from the object's tag,
 * registers with the PvP game manager, and prepares a looping idle clip and a one-shot hit clip on
 * separate layers. HIt restarts the hit clip, and PlayAttkEffect enables the hit shader that
 * OnAwake added.
 */
using UnityEngine;

[AddComponentMenu("BS/Object/ComNGCPvPTower")]
public class ComNGCPvPTower : ComBSObject
{
    //-------------------- 필드 -------------------

    // shader
    private ComBSShaderHit m_ShaderHit;

    //--------- Text ---------
    private ComBSUIHudHitText m_hitText;

    public AnimationClip m_HitAniClip;
    public AnimationClip m_IdleAniClip;

    private Animation ani;

    //팀 타입
    private DefineNGCNetPvP.TEAM_TYPE m_TeamType = DefineNGCNetPvP.TEAM_TYPE.BLUE;

    //------------------->>프로퍼티<<-----------------
    public ComBSUIHudHitText HitText
    {
        get { return m_hitText; }
    }

    public DefineNGCNetPvP.TEAM_TYPE TeamType
    {
        get { return m_TeamType; }
    }

    //-------------------->>내부메소드<<--------------
    /** 객체 초기화시 자신 컴포넌트 장착. */
    void Awake()
    {
        // A failed setup asks the app to terminate, but the rest of Awake still runs.
        if (!OnAwake())
        {
            ComNGCApp.root.Terminate();
        }

        // Any tag other than the blue tower tag makes the tower red.
        if(tag ==DefineSystem.TAG_PvP_Tower_Blue)
        {
            m_TeamType = DefineNGCNetPvP.TEAM_TYPE.BLUE;
        }
        else
        {
            m_TeamType = DefineNGCNetPvP.TEAM_TYPE.RED;
        }

        NGCPvPMgr.Instance.InGame.AddPvPTowerObj(this);

        m_hitText = GetComponent<ComBSUIHudHitText>();

        ani = GetComponentInChildren<Animation>();

        // Clips are added to the Animation only when it does not already hold one under that name.
        if(!ani.GetClip(m_IdleAniClip.name))
        {
            ani.AddClip(m_IdleAniClip, m_IdleAniClip.name);
        }
        if(!ani.GetClip(m_HitAniClip.name))
        {
            ani.AddClip(m_HitAniClip, m_HitAniClip.name);
        }

        ani[m_IdleAniClip.name].layer = 0;
        ani[m_IdleAniClip.name].wrapMode = WrapMode.Loop;

        // The hit clip sits on a higher layer than the looping idle, so it takes priority while
        // playing. WrapMode.Once then lets the idle show again.
        ani[m_HitAniClip.name].layer = 1;
        ani[m_HitAniClip.name].wrapMode = WrapMode.Once;
    }

    /** 객체 초기화시 자신 컴포넌트 장착. */
    protected override bool OnAwake()
    {
        if (!base.OnAwake())
        {
            return false;
        }

        // Marks this object as a PvP tower before the shader is set up.
        bsOBType = DefineGamePlay.BS_OBJECT_TYPE.PVP_TOWER;

        m_ShaderHit = gameObject.AddComponent<ComBSShaderHit>();
        if (m_ShaderHit == null)
        {
            return false;
        }

        if (!m_ShaderHit.Initialize(NGCDataMgr.Instance.DataVar.shader.beAttackedMaxAlphaIntensity, NGCDataMgr.Instance.DataVar.shader.beAttackedAlphaTime))
        {
            return false;
        }

        return true;
    }

    public void HIt()
    {
        // Stopping first makes CrossFade restart the hit clip from the beginning when hits come
        // back to back.
        if (ani.IsPlaying(m_HitAniClip.name)) ani.Stop(m_HitAniClip.name);
        ani.CrossFade(m_HitAniClip.name);
    }

    public void PlayAttkEffect()
    {
        if (m_ShaderHit != null)
        {
            m_ShaderHit.enabled = true;
        }
    }
}
