/*
 * Decodes TGA image bytes into a Unity Texture2D, for uncompressed and run-length-encoded
 * true-color images at 24 or 32 bits per pixel. TGALoader.Load reads the image type from the
 * header and hands the stream to the matching loader. Both loaders read width, height and depth
 * from the fixed 18-byte header, then convert BGR or BGRA pixels to RGBA Color32. The compressed
 * path first expands the run-length packets into a flat byte buffer sized by TGAImageHeader, then
 * reads that buffer the same way as raw pixel data.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

namespace TGAImageLoader
{
    public class TGAImageHeader
    {
        public const int BitsInByte = 8;
        public readonly int BytesPerPixel;
        public readonly int Width;
        public readonly int Height;

        public TGAImageHeader(int bitPerPixel, int width, int height)
        {
            // Integer division: 24 bits gives 3 bytes and 32 bits gives 4.
            BytesPerPixel = bitPerPixel / BitsInByte;
            Width = width;
            Height = height;
        }

        public int TotalBytes
        {
            // For example, a 4x2 image at 32 bits needs 8 pixels times 4, which is 32 bytes.
            get { return BytesPerPixel * TotalPixels; }
        }

        public int TotalPixels
        {
            get { return Width * Height; }
        }
    }

    public class TGAImageParser
    {
        public const int RLEPacketType = 0x80;
        public const int RawPacketType = 0x0;
        private const byte positiveMask = 0x80;

        public TGAImageParser() { }

        /// <summary>
        /// 그림을 읽고 데이터를 변환합니다.
        /// </summary>
        public static byte[] GetImageTypeBytes(BinaryReader inFile, TGAImageHeader imageHeader)
        {
            // Expands packets until the output holds TotalBytes, with off tracking the write
            // position.
            Int32 off = 0;
            Int32 count;
            byte next;
            Int32 packedType;
            byte[] rawPacked;

            byte[] packedData = new byte[imageHeader.TotalBytes];
            Int32 tmpA = 0;

            try
            {
                while (off < imageHeader.TotalBytes)
                {
                    next = inFile.ReadByte();
                    // The high bit of each packet header picks the packet kind. The low seven bits
                    // hold the count minus one, so one header covers 1 to 128 pixels.
                    packedType = next & RLEPacketType;

                    if (packedType == RLEPacketType)
                    {
                        // Run packet: one pixel follows and is repeated; for example, header 0x83
                        // writes the next pixel 4 times.
                        count = (next & ~RLEPacketType) + 1;
                        rawPacked = inFile.ReadBytes(imageHeader.BytesPerPixel);

                        for (int i = 0; i < count; i++)
                        {
                            rawPacked.CopyTo(packedData, off);
                            off += rawPacked.Length;
                        }
                    }
                    else if (packedType == RawPacketType)
                    {
                        // Raw packet: the pixels follow one after another; for example, header
                        // 0x02 at 3 bytes per pixel reads 9 bytes.
                        count = ((next & ~RLEPacketType) + 1) * imageHeader.BytesPerPixel;
                        rawPacked = inFile.ReadBytes(count);
                        rawPacked.CopyTo(packedData, off);
                        off += rawPacked.Length;
                    }
                    else
                    {
                        // ERROR!
                    }
                }
            }
            catch (Exception debugError)
            {
                // Any read or copy error is logged, and the buffer is returned as filled so far,
                // with the rest left zero.
                Debug.Log(debugError);
            }

            return (packedData);
        }
    }

    public static class TGALoader
    {
        public static Texture2D Load(byte[] byte_)
        {
            using (MemoryStream memoryStream = new MemoryStream(byte_)) 
            {
                using (BinaryReader BR = new BinaryReader(memoryStream))
                {
                    // 헤더 파일 읽기
                    int tmp = BR.ReadByte();
                    // Bytes 0 and 1 (ID length and color map type) are read only to reach byte 2,
                    // the image type.
                    tmp = BR.ReadByte();
                    int htype = BR.ReadByte();
                    Texture2D texture = null;
                    // Type 2 is uncompressed true-color and type 10 is run-length-encoded
                    // true-color; any other type returns null.
                    if (htype == 2) { texture = LoadUnCompressedTGA(memoryStream); }
                    else if (htype == 10) { texture = LoadCompressedTGA(memoryStream); }

                    return texture;    
                }
            }
        }

        /// <summary>
        /// 텍스쳐 원본(압축되지 않음) 데이터를 읽는다.
        /// </summary>
        public static Texture2D LoadUnCompressedTGA(Stream TGAStream)
        {
            using (BinaryReader r = new BinaryReader(TGAStream))
            {
                // Width and height are little-endian 16-bit values at offset 12. The depth byte
                // follows (the descriptor byte after it is not read); the pixels start after the
                // image ID field (offset 18 plus the ID length in byte 0).
                r.BaseStream.Seek(12, SeekOrigin.Begin);
                // 헤더 정보에서 텍스쳐 폭, 높이, 픽셀당 비트값 획득
                Int16 width = r.ReadInt16();
                Int16 height = r.ReadInt16();
                int pixelDepth = r.ReadByte();
                r.BaseStream.Seek(0, SeekOrigin.Begin);
                int idLength = r.ReadByte();
                r.BaseStream.Seek(18 + idLength, SeekOrigin.Begin);

                Texture2D texture = new Texture2D(width, height);
                Color32[] pulledColors = new Color32[width * height];

                if (pixelDepth == 32)
                { // BGRA 32비트
                    for (int i = 0; i < width * height; i++)
                    {
                        byte B, G, R, A;
                        B = r.ReadByte();
                        G = r.ReadByte();
                        R = r.ReadByte();
                        A = r.ReadByte();
                        // The file stores blue, green, red, alpha; Color32 takes red first.
                        pulledColors[i] = new Color32(R, G, B, A);
                    }
                }
                else if (pixelDepth == 24)
                { // BGR 24비트
                    for (int i = 0; i < width * height; i++)
                    {
                        byte B, G, R;
                        B = r.ReadByte();
                        G = r.ReadByte();
                        R = r.ReadByte();
                        pulledColors[i] = new Color32(R, G, B, 255);
                    }
                }
                else
                {
                    // Other depths, such as 16-bit or 8-bit images, are rejected with an
                    // exception.
                    throw new Exception("TGA texture had non 32/24 bit depth.");
                }

                texture.SetPixels32(pulledColors);
                texture.Apply();
                return (texture);
            }
        }

        /// <summary>
        /// 텍스쳐 원본(압축됨) 데이터를 읽는다.
        /// </summary>
        public static Texture2D LoadCompressedTGA(Stream TGAStream)
        {
            using (BinaryReader r = new BinaryReader(TGAStream))
            {
                r.BaseStream.Seek(12, SeekOrigin.Begin);
                // 헤더 정보에서 텍스쳐 폭, 높이, 픽셀당 비트값 획득
                Int16 width = r.ReadInt16();
                Int16 height = r.ReadInt16();
                int pixelDepth = r.ReadByte();
                r.BaseStream.Seek(1, SeekOrigin.Current);
			
                TGAImageHeader imageHeader = new TGAImageHeader(pixelDepth, width, height);
                // Reading continues after the image ID field, where the packets start.
                r.BaseStream.Seek(0, SeekOrigin.Begin);
                int idLength = r.ReadByte();
                r.BaseStream.Seek(18 + idLength, SeekOrigin.Begin);
                byte[] byte_ = TGAImageParser.GetImageTypeBytes(r, imageHeader);

                Texture2D texture = new Texture2D(imageHeader.Width, imageHeader.Height);
                Color32[] pulledColors = new Color32[imageHeader.Width * imageHeader.Height];
                long i_ = 0;
                byte B_, G_, R_;
                byte A_ = 255;

                if (pixelDepth == 32)
                { // BGRA 32비트
                    for (int i = 0; i < imageHeader.Width * imageHeader.Height; i++)
                    {
                        // Each pixel takes 4 bytes in the expanded buffer, so pixel 5 starts at
                        // byte 20.
                        i_ = i * 4;
                        B_ = byte_[i_];
                        G_ = byte_[i_ + 1];
                        R_ = byte_[i_ + 2];
                        A_ = byte_[i_ + 3];

                        pulledColors[i] = new Color32(R_, G_, B_, A_);
                    }
                }
                else if (pixelDepth == 24)
                { // BGR 24비트
                    for (int i = 0; i < imageHeader.Width * imageHeader.Height; i++)
                    {
                        // Here each pixel takes 3 bytes, so pixel 5 starts at byte 15.
                        i_ = i * 3;
                        B_ = byte_[i_];
                        G_ = byte_[i_ + 1];
                        R_ = byte_[i_ + 2];
                        pulledColors[i] = new Color32(R_, G_, B_, A_);
                    }
                }
                else
                {
                    throw new Exception("TGA texture had non 32/24 bit depth.");
                }

                // SetPixels32 fills the texture in array order, and Apply uploads the pixels.
                texture.SetPixels32(pulledColors);
                texture.Apply();
                return (texture);
            }
        }
    }
}
