using System.IO;
using Fun;
using funapi.network.fun_message;
using ProtoBuf;
using Xunit;

public class ProtobufTests
{
    static readonly FunMessageSerializer Model = new FunMessageSerializer();

    // The game wraps each body in a FunMessage as the extension field numbered by its MessageType.
    static T ThroughFunMessage<T>(T body, MessageType type)
    {
        var msg = new FunMessage { msgtype = MessageTable.Lookup(type) };
        Extensible.AppendValue(Model, msg, (int)type, DataFormat.Default, body);
        var stream = new MemoryStream();
        Model.Serialize(stream, msg);
        stream.Position = 0;
        var back = (FunMessage)Model.Deserialize(stream, null, typeof(FunMessage));
        Assert.Equal(msg.msgtype, back.msgtype);
        Assert.True(Extensible.TryGetValue(Model, typeof(T), back, (int)type, DataFormat.Default, true, out object value));
        return (T)value;
    }

    static byte[] Bytes(object value)
    {
        var stream = new MemoryStream();
        Model.Serialize(stream, value);
        return stream.ToArray();
    }

    static T FromBytes<T>(params byte[] bytes)
    {
        return (T)Model.Deserialize(new MemoryStream(bytes), null, typeof(T));
    }

    [Fact]
    public void PvPAndLobbyMessagesTravelInsideFunMessage()
    {
        var move = new torromex.MoveStartAnicurveInfo
        {
            time = 1234567890123UL, id = 7, anicurveID = 42,
            UserTransform = new torromex.UserTransform
            {
                Vector3 = new torromex.Vector3 { posX = 1.5f, posY = -2f, posZ = 3.25f },
                Vector4 = new torromex.Vector4 { rotX = 0f, rotY = 0.5f, rotZ = 0f, rotW = 1f },
            },
        };
        var moveBack = ThroughFunMessage(move, MessageType.PVP_MoveStartAnicurveInfo_);
        Assert.Equal(1234567890123UL, moveBack.time);
        Assert.Equal(7u, moveBack.id);
        Assert.Equal(42u, moveBack.anicurveID);
        Assert.Equal(3.25f, moveBack.UserTransform.Vector3.posZ);
        Assert.Equal(0.5f, moveBack.UserTransform.Vector4.rotY);

        var access = new elletra.EachModeAccessRes
        {
            ACCESS_RESULT_TYPE = elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_CHANNEL_HAS_FULL,
            channelIndex = 2, serverIndex = 300,
        };
        access.ChannelUsers.Add(new elletra.ChannelUsers
        {
            pid = 11, name = "Hana", level = 30, jobCode = 2,
            CHANNEL_USER_STATUS = elletra.CHANNEL_USER_STATUS.CHANNEL_USER_STATUS_OUT,
            CHANNEL_USER_INVITE_STATUS = elletra.CHANNEL_USER_INVITE_STATUS.CHANNEL_USER_INVITE_STATUS_DENIED,
        });
        var accessBack = ThroughFunMessage(access, MessageType.EachModeAccessRes_);
        Assert.Equal(elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_CHANNEL_HAS_FULL, accessBack.ACCESS_RESULT_TYPE);
        Assert.Equal(300u, accessBack.serverIndex);
        var user = Assert.Single(accessBack.ChannelUsers);
        Assert.Equal("Hana", user.name);
        Assert.Equal(elletra.CHANNEL_USER_STATUS.CHANNEL_USER_STATUS_OUT, user.CHANNEL_USER_STATUS);
        Assert.Equal(elletra.CHANNEL_USER_INVITE_STATUS.CHANNEL_USER_INVITE_STATUS_DENIED, user.CHANNEL_USER_INVITE_STATUS);
    }

    [Fact]
    public void FMSetRoomSlotResRoundTrips()
    {
        var res = new elletra.FMSetRoomSlotRes { FM_RESULT_TYPE = elletra.FM_RESULT_TYPE.FM_RESULT_TYPE_NOT_EMPTY_SLOT };
        var bytes = Bytes(res);
        Assert.Equal(new byte[] { 0x08, 9 }, bytes);
        Assert.Equal(elletra.FM_RESULT_TYPE.FM_RESULT_TYPE_NOT_EMPTY_SLOT, FromBytes<elletra.FMSetRoomSlotRes>(bytes).FM_RESULT_TYPE);
    }

    [Fact]
    public void EnumMembersGoOnTheWireByNumber()
    {
        var res = new elletra.AccessRes { ACCESS_RESULT_TYPE = elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_AUTHENTICATION_FAIL, pid = 3 };
        Assert.Equal(new byte[] { 0x08, 5, 0x10, 3 }, Bytes(res));
        Assert.Equal(elletra.ACCESS_RESULT_TYPE.ACCESS_RESULT_TYPE_TRY_AGAIN, FromBytes<elletra.AccessRes>(0x08, 6, 0x10, 3).ACCESS_RESULT_TYPE);

        // A channel change answered "wormhole already existed" goes out as 3, the number Read takes for it.
        var wormhole = elletra.CHAT_RESULT_TYPE.CHAT_RESULT_TYPE_WORMHOLE_ALREADY_EXISTED;
        Assert.Equal(new byte[] { 0x08, 3 }, Bytes(new elletra.ChatChannelChangeRes { CHAT_RESULT_TYPE = wormhole }));
        Assert.Equal(new byte[] { 0x08, 3 }, Bytes(wormhole));
        Assert.Equal(wormhole, FromBytes<elletra.ChatChannelChangeRes>(0x08, 3).CHAT_RESULT_TYPE);
    }
}
