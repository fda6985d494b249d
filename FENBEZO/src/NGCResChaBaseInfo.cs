/*
 * Plain holder for a character model's parts: the base object, right and left weapon slot
 * transforms, normal and awake armor skinned mesh renderers, and bone transforms. It also keeps
 * name strings for the base, armor, weapon and awake variants. The constructor fills the base
 * name, object, slots, renderers and bones. The weapon objects and the armor, weapon and awake
 * names start null until set through properties. Every property is a plain get and set with no
 * checks, so null values pass straight through.
 */
using UnityEngine;

public class NGCResChaBaseInfo
{
    private string m_BaseName;
    private string m_ArmorName;
    private string m_WeaponName;
    private string m_AwakeWeaponName;
    private string m_AwakeArmorName;

    private GameObject m_BaseGO;

    private GameObject m_WeaponGO;
    private GameObject m_AwakeWeaponGO;


    private Transform m_RWeaponSlotTr;
    private Transform m_LWeaponSlotTr;

    private SkinnedMeshRenderer m_ArmorSR;
    private SkinnedMeshRenderer m_ArmorAwakeSR;
    private Transform[] m_BoneTrans;

    /// <summary>
    /// Stores the references as given; the bone array is kept as the same array object, so changes
    /// made to it elsewhere show here.
    /// </summary>
    public NGCResChaBaseInfo(string baseName, GameObject baseGO, Transform rweaponSlotTr, Transform lweaponSlotTr, SkinnedMeshRenderer armorSR, SkinnedMeshRenderer armorAwakeSR, Transform[] boneTrans)
    {
        m_BaseName = baseName;
        m_BaseGO = baseGO;
        m_RWeaponSlotTr = rweaponSlotTr;
        m_LWeaponSlotTr = lweaponSlotTr;
        m_ArmorSR = armorSR;
        m_ArmorAwakeSR = armorAwakeSR;
        m_BoneTrans = boneTrans;
    }

    public string BaseName
    {
        get { return m_BaseName; }
        set { m_BaseName = value; }
    }

    public string WeaponName
    {
        get { return m_WeaponName; }
        set { m_WeaponName = value; }
    }

    public string AwakeWeaponName
    {
        get { return m_AwakeWeaponName; }
        set { m_AwakeWeaponName = value; }
    }

    public string AwakeArmorName
    {
        get { return m_AwakeArmorName; }
        set { m_AwakeArmorName = value; }
    }

    public string ArmorName
    {
        get { return m_ArmorName; }
        set { m_ArmorName = value; }
    }


    /// <summary>
    /// Assigning replaces only the stored reference; the previous object is not touched.
    /// </summary>
    public GameObject BaseGO
    {
        get { return m_BaseGO; }
        set { m_BaseGO = value; }
    }

    public GameObject AwakeWeaponGO
    {
        get { return m_AwakeWeaponGO; }
        set { m_AwakeWeaponGO = value; }
    }

    public GameObject WeaponGO
    {
        get { return m_WeaponGO; }
        set { m_WeaponGO = value; }
    }

    public Transform RWeaponSlotTr
    {
        get { return m_RWeaponSlotTr; }
        set { m_RWeaponSlotTr = value; }
    }

    public Transform LWeaponSlotTr
    {
        get { return m_LWeaponSlotTr; }
        set { m_LWeaponSlotTr = value; }
    }

    public SkinnedMeshRenderer ArmorSR
    {
        get { return m_ArmorSR; }
        set { m_ArmorSR = value; }
    }

    public SkinnedMeshRenderer ArmorAwakeSR
    {
        get { return m_ArmorAwakeSR; }
        set { m_ArmorAwakeSR = value; }
    }

    /// <summary>
    /// Returns the stored array itself, not a copy, so writes to its elements change this holder's
    /// bones.
    /// </summary>
    public Transform[] BoneTrans
    {
        get { return m_BoneTrans; }
        set { m_BoneTrans = value; }
    }
}
