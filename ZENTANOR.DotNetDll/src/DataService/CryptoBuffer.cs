/*
 * Scrambles byte data in two independent ways. EncryptBytes and DecryptBytes reorder bytes by
 * swapping neighbouring pairs and reversing the array. The Encrypt, Decrypt, EncryptRef and
 * DecryptRef family instead replaces each byte through a 256-entry lookup table. The reordering
 * methods always return a new array and leave the input unchanged, while the table methods either
 * return a new array (Encrypt, Decrypt) or overwrite the caller's array in place (the Ref
 * variants). Calls share no state besides the two static readonly tables, so they need no
 * particular call order.
 */
using System;

namespace ZENTANOR.DotNetDll.DataService
{
    /// <summary>
    /// 加密Buffer
    /// </summary>
    public class CryptoBuffer
    {
        /// <summary>
        /// 加密Bytes
        /// </summary>
        /// <param name="byteValue">需要加密的Bytes</param>
        /// <returns>加密后的Bytes</returns>
        public static byte[] EncryptBytes(byte[] byteValue)
        {
            // A null array throws NullReferenceException here. An empty array skips both loops and
            // yields an empty result.
            int length = byteValue.Length;
            byte[] destinationArray = new byte[length];
            // Step one swaps each neighbouring pair into the new array, so [1,2,3,4] becomes
            // [2,1,4,3]. With an odd length the loop stops before the last byte, which has no
            // partner.
            for (int i = 0; i < (length / 2); i++)
            {
                destinationArray[2 * i] = byteValue[(2 * i) + 1];
                destinationArray[(2 * i) + 1] = byteValue[2 * i];
            }
            // The unpaired last byte of an odd-length input is copied unchanged, so [A,B,C]
            // becomes [B,A,C] after this step.
            if ((length % 2) == 1)
            {
                destinationArray[length - 1] = byteValue[length - 1];
            }
            // Step two reverses the new array in place, giving [3,4,1,2] for [1,2,3,4] and [C,A,B]
            // for [A,B,C]. DecryptBytes undoes these two steps in the opposite order.
            for (int j = 0; j < (length / 2); j++)
            {
                byte swap = destinationArray[(length - 1) - j];
                destinationArray[(length - 1) - j] = destinationArray[j];
                destinationArray[j] = swap;
            }
            return destinationArray;
        }

        /// <summary>
        /// 解密Bytes
        /// </summary>
        /// <param name="byteValue">需要解密的Bytes</param>
        /// <returns>解密后的Bytes</returns>
        public static byte[] DecryptBytes(byte[] byteValue)
        {
            // The input is cloned because the first loop reverses in place, and without the copy
            // the caller's array would be left reversed.
            byteValue = (byte[])byteValue.Clone();
            int length = byteValue.Length;
            byte[] destinationArray = new byte[length];
            // Undoes the final reversal of EncryptBytes first, so [3,4,1,2] becomes [2,1,4,3] and
            // [C,A,B] becomes [B,A,C].
            for (int i = 0; i < (length / 2); i++)
            {
                byte swap = byteValue[(length - 1) - i];
                byteValue[(length - 1) - i] = byteValue[i];
                byteValue[i] = swap;
            }
            // Then swaps neighbouring pairs back, giving [1,2,3,4]. A pair swap is its own
            // inverse, so the same loop shape as in EncryptBytes restores the order.
            for (int j = 0; j < (length / 2); j++)
            {
                destinationArray[2 * j] = byteValue[(2 * j) + 1];
                destinationArray[(2 * j) + 1] = byteValue[2 * j];
            }
            // For odd lengths the last byte belongs to no pair and is copied as is, so [B,A,C]
            // yields [A,B,C].
            if ((length % 2) == 1)
            {
                destinationArray[length - 1] = byteValue[length - 1];
            }
            return destinationArray;
        }

        /// <summary>
        /// 加密单值
        /// </summary>
        /// <param name="value">单值</param>
        /// <returns>加密后的值</returns>
        public static byte Encrypt(byte value)
        {
            // The byte value itself is the index. ByteEncryptMaps has 256 entries, so every input
            // from 0 to 255 has a mapping and this lookup cannot go out of range.
            return ByteEncryptMaps[value];
        }

        /// <summary>
        /// 解密单值
        /// </summary>
        /// <param name="value">单值</param>
        /// <returns>解密后的值</returns>
        public static byte Decrypt(byte value)
        {
            // Looks the value up in ByteDecryptMaps, which also has 256 entries, so every byte
            // value has an entry.
            return ByteDecryptMaps[value];
        }

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="array">值</param>
        /// <returns>加密后的值</returns>
        public static byte[] Encrypt(byte[] array)
        {
            if (array == null)
            {
                throw new ArgumentNullException("array");
            }
            // Covers the whole array by delegating with offset 0 and count equal to the length.
            return Encrypt(array, 0, array.Length);
        }

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="array">值</param>
        /// <param name="offset">开始位置</param>
        /// <param name="count">加密长度</param>
        /// <returns>加密后的值</returns>
        public static byte[] Encrypt(byte[] array, int offset, int count)
        {
            if (array == null)
            {
                throw new ArgumentNullException("array");
            }
            // offset may equal array.Length; that is accepted and produces an empty result.
            if (offset < 0 || offset > array.Length)
            {
                throw new ArgumentOutOfRangeException("offset");
            }
            if (count < 0)
            {
                throw new ArgumentOutOfRangeException("count");
            }
            // count is clipped to the bytes left after offset instead of being rejected. For a
            // 10-byte array, offset 8 and count 5 give a 2-byte result taken from indexes 8 and 9.
            byte[] returnArray = new byte[Math.Min(array.Length - offset, count)];
            for (int i = 0; i < returnArray.Length; i++)
            {
                byte value = array[offset + i];
                // Each byte is replaced independently through the table, so output position i
                // depends only on input position offset + i.
                returnArray[i] = ByteEncryptMaps[value];
            }

            return returnArray;
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="array">值</param>
        /// <returns>解密后的值</returns>
        public static byte[] Decrypt(byte[] array)
        {
            if (array == null)
            {
                throw new ArgumentNullException("array");
            }
            // Delegates over the whole array exactly as Encrypt(byte[]) does, but uses the decrypt
            // table.
            return Decrypt(array, 0, array.Length);
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="array">值</param>
        /// <param name="offset">开始位置</param>
        /// <param name="count">解密长度</param>
        /// <returns>解密后的值</returns>
        public static byte[] Decrypt(byte[] array, int offset, int count)
        {
            if (array == null)
            {
                throw new ArgumentNullException("array");
            }
            if (offset < 0 || offset > array.Length)
            {
                throw new ArgumentOutOfRangeException("offset");
            }
            if (count < 0)
            {
                throw new ArgumentOutOfRangeException("count");
            }
            // Uses the same clipping rule as the encrypt overload: the result length is the
            // smaller of count and the bytes remaining after offset.
            byte[] returnArray = new byte[Math.Min(array.Length - offset, count)];
            for (int i = 0; i < returnArray.Length; i++)
            {
                byte value = array[offset + i];
                returnArray[i] = ByteDecryptMaps[value];
            }

            return returnArray;
        }

        /// <summary>
        /// 加密Ref
        /// </summary>
        /// <param name="array">值</param>
        public static void EncryptRef(byte[] array)
        {
            if (array == null)
            {
                throw new ArgumentNullException("array");
            }
            // Delegates over the whole array. The caller's array itself is modified and nothing is
            // returned.
            EncryptRef(array, 0, array.Length);
        }

        /// <summary>
        /// 加密Ref
        /// </summary>
        /// <param name="array">值</param>
        /// <param name="offset">开始位置</param>
        /// <param name="count">加密长度</param>
        public static void EncryptRef(byte[] array, int offset, int count)
        {
            if (array == null)
            {
                throw new ArgumentNullException("array");
            }
            if (offset < 0 || offset > array.Length)
            {
                throw new ArgumentOutOfRangeException("offset");
            }
            if (count < 0)
            {
                throw new ArgumentOutOfRangeException("count");
            }
            // Unlike Encrypt, count is not clipped here. If offset + count exceeds the array
            // length, the loop throws IndexOutOfRangeException on reaching the end, and the bytes
            // before that index have already been replaced.
            int limitValue = offset + count;
            for (int i = offset; i < limitValue; i++)
            {
                byte value = array[i];
                // Each call maps the range again, so the caller must keep track of whether a range
                // has already been transformed.
                array[i] = ByteEncryptMaps[value];
            }
        }

        /// <summary>
        /// 解密Ref
        /// </summary>
        /// <param name="array">值</param>
        public static void DecryptRef(byte[] array)
        {
            if (array == null)
            {
                throw new ArgumentNullException("array");
            }
            // Delegates over the whole array and modifies it in place.
            DecryptRef(array, 0, array.Length);
        }

        /// <summary>
        /// 解密Ref
        /// </summary>
        /// <param name="array">值</param>
        /// <param name="offset">开始位置</param>
        /// <param name="count">解密长度</param>
        public static void DecryptRef(byte[] array, int offset, int count)
        {
            if (array == null)
            {
                throw new ArgumentNullException("array");
            }
            if (offset < 0 || offset > array.Length)
            {
                throw new ArgumentOutOfRangeException("offset");
            }
            if (count < 0)
            {
                throw new ArgumentOutOfRangeException("count");
            }
            // Has the same unchecked upper bound as EncryptRef: the range must lie inside the
            // array, or the loop fails partway with earlier bytes already replaced.
            int limitValue = offset + count;
            for (int i = offset; i < limitValue; i++)
            {
                byte value = array[i];
                array[i] = ByteDecryptMaps[value];
            }
        }

        /// <summary>
        /// 加密映射数组
        /// </summary>
        static readonly byte[] ByteEncryptMaps = new byte[]
            {
                0x2F, 0x9F, 0xBA, 0xC5, 0x03, 0xD5, 0xB3, 0xA2,
                0x99, 0xA7, 0x9D, 0x05, 0xC6, 0x7F, 0xF4, 0x60,
                0xB5, 0x08, 0xFF, 0xE3, 0x64, 0xC4, 0x1F, 0xBB,
                0x59, 0x8C, 0x29, 0x70, 0xCE, 0xDA, 0xEC, 0x57,
                0xD3, 0x13, 0xB0, 0xA5, 0x0B, 0x28, 0x66, 0xF3,
                0x0A, 0x1D, 0xFE, 0xDB, 0xC2, 0x97, 0xCD, 0x3E,
                0x61, 0x77, 0xD6, 0x07, 0xE0, 0x34, 0xE9, 0x9C,
                0x4F, 0xBC, 0x4A, 0x18, 0x81, 0x5A, 0x4B, 0xE5,
                0xB4, 0xC0, 0x71, 0x8B, 0xDF, 0xD2, 0x49, 0x7E,
                0x37, 0xA1, 0x11, 0x2E, 0xFA, 0x65, 0x6C, 0xF6,
                0xAD, 0x26, 0x47, 0xDE, 0x40, 0xEE, 0xD8, 0x88,
                0xDC, 0xC1, 0x3F, 0x0F, 0x45, 0x53, 0xA6, 0x10,
                0x3B, 0x9E, 0x96, 0x24, 0xB2, 0x78, 0x39, 0x73,
                0xCF, 0xF5, 0x55, 0x82, 0x38, 0xA8, 0x58, 0x35,
                0xE8, 0x85, 0x04, 0x63, 0x25, 0xA9, 0xF9, 0x5D,
                0x19, 0xBF, 0xF2, 0x42, 0x84, 0x23, 0xBE, 0x14,
                0xAA, 0x41, 0xFD, 0x1E, 0x2C, 0x95, 0xEA, 0xF7,
                0x8E, 0x69, 0xE7, 0x33, 0xCC, 0x32, 0xC8, 0x2A,
                0x62, 0xFB, 0x92, 0x1A, 0x68, 0x01, 0x67, 0xB7,
                0x06, 0x22, 0x6E, 0x6D, 0x86, 0x46, 0xA0, 0x36,
                0xCB, 0xD7, 0xF0, 0xBD, 0x8F, 0x93, 0x00, 0xDD,
                0x56, 0x15, 0x1C, 0xB6, 0x8D, 0x43, 0xE4, 0xAC,
                0x31, 0xD4, 0xB9, 0xA3, 0x2B, 0x72, 0xD0, 0x3D,
                0x02, 0x5B, 0x48, 0x76, 0x21, 0xD1, 0x7A, 0x20,
                0xC9, 0x52, 0xE2, 0x16, 0xEB, 0x8A, 0xCA, 0x51,
                0x98, 0x12, 0x17, 0xA4, 0x80, 0xF8, 0x94, 0x09,
                0x91, 0x54, 0x6B, 0x0C, 0x0E, 0x5F, 0x6A, 0xB8,
                0x1B, 0xE1, 0x5C, 0xD9, 0x27, 0x75, 0xEF, 0x74,
                0xFC, 0x4E, 0x50, 0x7C, 0x0D, 0xAE, 0x3C, 0x6F,
                0x7D, 0xC7, 0x87, 0x3A, 0xAB, 0xF1, 0x7B, 0x5E,
                0x9B, 0xAF, 0x4D, 0x79, 0xE6, 0x90, 0x9A, 0x2D,
                0x83, 0xC3, 0xED, 0x44, 0x4C, 0xB1, 0x89, 0x30
            };

        /// <summary>
        /// 解密映射数组
        /// </summary>
        static readonly byte[] ByteDecryptMaps = new byte[]
            {
                0xA6, 0x95, 0xB8, 0x04, 0x72, 0x0B, 0x98, 0x33,
                0x11, 0xCF, 0x28, 0x24, 0xD3, 0xE4, 0xD4, 0x5B,
                0x5F, 0x4A, 0xC9, 0x21, 0x7F, 0xA9, 0xC3, 0xCA,
                0x3B, 0x78, 0x93, 0xD8, 0xAA, 0x29, 0x83, 0x16,
                0xBF, 0xBC, 0x99, 0x7D, 0x63, 0x74, 0x51, 0xDC,
                0x25, 0x1A, 0x8F, 0xB4, 0x84, 0xF7, 0x4B, 0x00,
                0xFF, 0xB0, 0x8D, 0x8B, 0x35, 0x6F, 0x9F, 0x48,
                0x6C, 0x66, 0xEB, 0x60, 0xE6, 0xB7, 0x2F, 0x5A,
                0x54, 0x81, 0x7B, 0xAD, 0xFB, 0x5C, 0x9D, 0x52,
                0xBA, 0x46, 0x3A, 0x3E, 0xFC, 0xF2, 0xE1, 0x38,
                0xE2, 0xC7, 0xC1, 0x5D, 0xD1, 0x6A, 0xA8, 0x1F,
                0x6E, 0x18, 0x3D, 0xB9, 0xDA, 0x77, 0xEF, 0xD5,
                0x0F, 0x30, 0x90, 0x73, 0x14, 0x4D, 0x26, 0x96,
                0x94, 0x89, 0xD6, 0xD2, 0x4E, 0x9B, 0x9A, 0xE7,
                0x1B, 0x42, 0xB5, 0x67, 0xDF, 0xDD, 0xBB, 0x31,
                0x65, 0xF3, 0xBE, 0xEE, 0xE3, 0xE8, 0x47, 0x0D,
                0xCC, 0x3C, 0x6B, 0xF8, 0x7C, 0x71, 0x9C, 0xEA,
                0x57, 0xFE, 0xC5, 0x43, 0x19, 0xAC, 0x88, 0xA4,
                0xF5, 0xD0, 0x92, 0xA5, 0xCE, 0x85, 0x62, 0x2D,
                0xC8, 0x08, 0xF6, 0xF0, 0x37, 0x0A, 0x61, 0x01,
                0x9E, 0x49, 0x07, 0xB3, 0xCB, 0x23, 0x5E, 0x09,
                0x6D, 0x75, 0x80, 0xEC, 0xAF, 0x50, 0xE5, 0xF1,
                0x22, 0xFD, 0x64, 0x06, 0x40, 0x10, 0xAB, 0x97,
                0xD7, 0xB2, 0x02, 0x17, 0x39, 0xA3, 0x7E, 0x79,
                0x41, 0x59, 0x2C, 0xF9, 0x15, 0x03, 0x0C, 0xE9,
                0x8E, 0xC0, 0xC6, 0xA0, 0x8C, 0x2E, 0x1C, 0x68,
                0xB6, 0xBD, 0x45, 0x20, 0xB1, 0x05, 0x32, 0xA1,
                0x56, 0xDB, 0x1D, 0x2B, 0x58, 0xA7, 0x53, 0x44,
                0x34, 0xD9, 0xC2, 0x13, 0xAE, 0x3F, 0xF4, 0x8A,
                0x70, 0x36, 0x86, 0xC4, 0x1E, 0xFA, 0x55, 0xDE,
                0xA2, 0xED, 0x7A, 0x27, 0x0E, 0x69, 0x4F, 0x87,
                0xCD, 0x76, 0x4C, 0x91, 0xE0, 0x82, 0x2A, 0x12
            };
    }
}
