/*
 * The rest of EffectInfos (messages.cs): the client/player indices and function type that the PvP
 * effect log prints. They are not fields of this message version: the serializer carries tags 1 to
 * 10 only, so they take no ProtoMember and keep whatever the client sets (0 when read off the wire).
 */
namespace torromex
{
  public partial class EffectInfos
  {
    private uint _toClientIndex;
    public uint toClientIndex
    {
      get { return _toClientIndex; }
      set { _toClientIndex = value; }
    }

    private uint _ApplyFunctionType;
    public uint ApplyFunctionType
    {
      get { return _ApplyFunctionType; }
      set { _ApplyFunctionType = value; }
    }

    private uint _fromPlayerIndex;
    public uint fromPlayerIndex
    {
      get { return _fromPlayerIndex; }
      set { _fromPlayerIndex = value; }
    }

    private uint _fromClientIndex;
    public uint fromClientIndex
    {
      get { return _fromClientIndex; }
      set { _fromClientIndex = value; }
    }
  }
}
