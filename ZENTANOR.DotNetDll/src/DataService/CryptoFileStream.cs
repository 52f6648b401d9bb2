using System.IO;

namespace ZENTANOR.DotNetDll.DataService
{
    /// <summary>
    /// 加密文件流：读出的字节按CryptoBuffer解密，写入的字节按CryptoBuffer加密后保存
    /// </summary>
    public class CryptoFileStream : FileStream
    {
        public CryptoFileStream(string path, FileMode mode, FileAccess access, FileShare share)
            : base(path, mode, access, share)
        {
        }

        public override int Read(byte[] array, int offset, int count)
        {
            int bytesRead = base.Read(array, offset, count);
            if (bytesRead > 0)
            {
                CryptoBuffer.DecryptRef(array, offset, bytesRead);
            }
            return bytesRead;
        }

        public override void Write(byte[] array, int offset, int count)
        {
            if (count <= 0)
            {
                return;
            }
            base.Write(CryptoBuffer.Encrypt(array, offset, count), 0, count);
        }
    }
}
