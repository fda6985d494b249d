/// <summary>
/// Maps a ModeType to a ChallengeOpenCondition subclass, so callers get per-mode behaviour through
/// the base type. Each of the four subclasses overrides only SetOpenCondition: it writes its own
/// class name into the label and sets isOpen to true. The inherited CheckOpenCondition then
/// replaces isOpen from the tutorial state. Because of this, whichever of the two methods runs last
/// decides the final value of the flag.
/// </summary>
public static class ChallengeOpenConditionFactory
{
    public enum ModeType
    {
        CardPvP = 0,
        Special,
        Defense,
        WorldBoss,
    }

    public static ChallengeOpenCondition Create(ModeType modeType_)
    {
        ChallengeOpenCondition obj = null;

        switch (modeType_)
        {
            case ModeType.CardPvP:
                obj = new CardPvPOpenCondition();
                break;
            case ModeType.Special:
                obj = new SpecialOpenCondition();
                break;
            case ModeType.Defense:
                obj = new DefenseOpenCondition();
                break;
            case ModeType.WorldBoss:
                obj = new WorldBossOpenCondition();
                break;
            // Values outside the four named modes, such as an integer cast to ModeType, fall back
            // to the base class and its placeholder label.
            default:
                obj = new ChallengeOpenCondition();
                break;
        }

        return obj;
    }
}

public class CardPvPOpenCondition : ChallengeOpenCondition
{
    public CardPvPOpenCondition()
        :base()
    {}

    public override void SetOpenCondition(UILabel label_)
    {
        label_.text = "CardPvPOpenCondition";
        isOpen = true;
    }
}

public class SpecialOpenCondition : ChallengeOpenCondition
{
    public SpecialOpenCondition()
        :base()
    {}

    public override void SetOpenCondition(UILabel label_)
    {
        label_.text = "SpecialOpenCondition";
        isOpen = true;
    }
}

public class DefenseOpenCondition : ChallengeOpenCondition
{
    public DefenseOpenCondition()
        :base()
    {}

    public override void SetOpenCondition(UILabel label_)
    {
        label_.text = "DefenseOpenCondition";
        isOpen = true;
    }
}

public class WorldBossOpenCondition : ChallengeOpenCondition
{
    public WorldBossOpenCondition()
        :base()
    {}

    public override void SetOpenCondition(UILabel label_)
    {
        label_.text = "WorldBossOpenCondition";
        isOpen = true;
    }
}
