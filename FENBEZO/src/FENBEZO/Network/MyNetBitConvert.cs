/*
 * Byte-order settings shared by every MyNetBitStream. Initialize says whether the server sends
 * and whether it receives little-endian values; both default to false (network byte order).
 * Values read from a packet use the send order and values written into a packet use the receive
 * order, so ToBytes and FromBytes do the conversion at a given offset of a buffer.
 */
using System;

namespace FENBEZO.Network
{
    public class MyNetBitConvert
    {
        private static bool serverSendLittle = false;
        private static bool serverRecvLittle = false;

        public static void Initialize(bool serverSendLittle, bool serverRecvLittle)
        {
            MyNetBitConvert.serverSendLittle = serverSendLittle;
            MyNetBitConvert.serverRecvLittle = serverRecvLittle;
        }

        public static bool IsServerSendLittle
        {
            get { return serverSendLittle; }
        }

        public static bool IsServerRecvLittle
        {
            get { return serverRecvLittle; }
        }

        /// <summary>
        /// 서버로 보낼 값을 size 바이트로 buf의 index 위치에 기록한다.
        /// </summary>
        public static void ToBytes(ulong value, int size, byte[] buf, int index)
        {
            for (int i = 0; i < size; ++i)
            {
                byte b = (byte)(value >> (8 * i));
                if (serverRecvLittle)
                    buf[index + i] = b;
                else
                    buf[index + size - 1 - i] = b;
            }
        }

        /// <summary>
        /// 서버에서 받은 buf의 index 위치에서 size 바이트의 값을 읽는다.
        /// </summary>
        public static ulong FromBytes(byte[] buf, int index, int size)
        {
            if (index < 0 || index + size > buf.Length)
                throw new ArgumentOutOfRangeException("index");

            ulong value = 0;
            for (int i = 0; i < size; ++i)
            {
                ulong b = serverSendLittle ? buf[index + i] : buf[index + size - 1 - i];
                value |= b << (8 * i);
            }
            return value;
        }
    }
}
