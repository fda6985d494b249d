/*
 * The rest of ApplyFunctionInfos (messages.cs): the damage figures that the PvP effect log prints.
 * They are not fields of this message version: the serializer carries tags 1 and 2 only, so they
 * take no ProtoMember and keep whatever the client sets (0/false when read off the wire).
 */
namespace torromex
{
  public partial class ApplyFunctionInfos
  {
    private int _finalValue;
    public int finalValue
    {
      get { return _finalValue; }
      set { _finalValue = value; }
    }

    private int _elementDamage;
    public int elementDamage
    {
      get { return _elementDamage; }
      set { _elementDamage = value; }
    }

    private int _uniqueHpDamage;
    public int uniqueHpDamage
    {
      get { return _uniqueHpDamage; }
      set { _uniqueHpDamage = value; }
    }

    private bool _isCritical;
    public bool isCritical
    {
      get { return _isCritical; }
      set { _isCritical = value; }
    }
  }
}
