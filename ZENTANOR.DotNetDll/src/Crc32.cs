using System.Security.Cryptography;

namespace ZENTANOR.DotNetDll
{
    /// <summary>
    /// CRC32校验值计算类(多项式0xEDB88320)，结果为4个字节，高位在前
    /// </summary>
    public class Crc32 : HashAlgorithm
    {
        private static readonly uint[] Table = CreateTable();
        private uint m_Crc = 0xFFFFFFFF;

        public Crc32()
        {
            this.HashSizeValue = 32;
        }

        public override void Initialize()
        {
            this.m_Crc = 0xFFFFFFFF;
        }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            for (int i = ibStart; i < ibStart + cbSize; i++)
            {
                this.m_Crc = Table[(this.m_Crc ^ array[i]) & 0xFF] ^ (this.m_Crc >> 8);
            }
        }

        protected override byte[] HashFinal()
        {
            uint value = ~this.m_Crc;
            this.m_Crc = 0xFFFFFFFF;
            return new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        private static uint[] CreateTable()
        {
            uint[] table = new uint[256];
            for (uint n = 0; n < 256; n++)
            {
                uint c = n;
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                }
                table[n] = c;
            }
            return table;
        }
    }
}
