/// <summary>
/// Serializable record pairing a buff skill type with its effect, sound and projectile resources.
/// </summary>
[System.Serializable]
public class NGCChaBuffSkillResourceInfo : object
{
    public DefineNGCGamePlay.SKILL_BUFF_TYPE buffType;
    public SolriRel.FLEffectResource effectResource;
    public SolriRel.FLSoundResource soundResource;
    public SolriRel.FLEffectResource projectileResource;
}
