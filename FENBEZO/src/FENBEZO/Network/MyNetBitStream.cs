/*
 * Reads and writes packet values in a byte buffer at a moving index. SetData attaches a buffer and
 * rewinds the index; each Set or Get without an index works at Index and advances it by the size of
 * the value, while the overloads taking an index work there and leave Index alone. Numbers use the
 * byte order of MyNetBitConvert. A string is written as its bytes (UTF-8 unless told), after a
 * ushort byte count when asked, and is read back from a given byte count.
 */
using System;
using System.Text;

namespace FENBEZO.Network
{
    public class MyNetBitStream
    {
        private byte[] data;
        private int index;

        public MyNetBitStream()
        {
        }

        public byte[] Data
        {
            get { return data; }
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public void SetData(byte[] data)
        {
            this.data = data;
            this.index = 0;
        }

        #region Set

        private void SetValue(ulong value, int size, int at)
        {
            if (at < 0 || at + size > data.Length)
                throw new ArgumentOutOfRangeException("index");

            MyNetBitConvert.ToBytes(value, size, data, at);
        }

        public void Set(ushort value)
        {
            SetValue(value, sizeof(ushort), index);
            index += sizeof(ushort);
        }

        public void Set(long value)
        {
            SetValue((ulong)value, sizeof(long), index);
            index += sizeof(long);
        }

        public void Set(ushort value, int index)
        {
            SetValue(value, sizeof(ushort), index);
        }

        public void Set(int value, int index)
        {
            SetValue((uint)value, sizeof(int), index);
        }

        public void Set(string value, bool isWriteSize)
        {
            Set(value, Encoding.UTF8, isWriteSize);
        }

        public void Set(string value, Encoding encoding, bool isWriteSize)
        {
            byte[] bytes = encoding.GetBytes(value ?? string.Empty);

            if (isWriteSize)
                Set((ushort)bytes.Length);

            if (index + bytes.Length > data.Length)
                throw new ArgumentOutOfRangeException("value");

            Buffer.BlockCopy(bytes, 0, data, index, bytes.Length);
            index += bytes.Length;
        }

        #endregion

        #region Get

        private ulong GetValue(int size, int at)
        {
            return MyNetBitConvert.FromBytes(data, at, size);
        }

        public void Get(ref byte value)
        {
            value = (byte)GetValue(sizeof(byte), index);
            index += sizeof(byte);
        }

        public void Get(ref ushort value)
        {
            value = (ushort)GetValue(sizeof(ushort), index);
            index += sizeof(ushort);
        }

        public void Get(ref int value)
        {
            value = (int)(uint)GetValue(sizeof(int), index);
            index += sizeof(int);
        }

        public void Get(ref ushort value, int index)
        {
            value = (ushort)GetValue(sizeof(ushort), index);
        }

        public void Get(ref string value, int size)
        {
            Get(ref value, size, Encoding.UTF8);
        }

        public void Get(ref string value, int size, Encoding encoding)
        {
            if (size < 0 || index + size > data.Length)
                throw new ArgumentOutOfRangeException("size");

            value = encoding.GetString(data, index, size);
            index += size;
        }

        #endregion
    }
}
