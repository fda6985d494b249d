/// <summary>
/// Serializable record pairing an active skill type with its effect, sound and projectile
/// resources.
/// </summary>
[System.Serializable]
public class NGCChaActiveSkillResourceInfo : object
{
    public DefineNGCGamePlay.SKILL_ACTIVE_TYPE activeType;
    public SolriRel.FLEffectResource effectResource;
    public SolriRel.FLSoundResource soundResource;
    public SolriRel.FLEffectResource projectileResource;
}
