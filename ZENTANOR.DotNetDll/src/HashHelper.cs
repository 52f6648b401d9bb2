/*
 * Computes MD5, SHA1 and CRC32 digests of files, streams or byte arrays and returns them as
 * lowercase hex text, two characters per byte. The methods that take a file name return an empty
 * string instead of throwing when the file does not exist. The stream overload hashes from the
 * stream's current position to its end, and the byte-array overloads hash the whole array. Each
 * method creates or receives a HashAlgorithm, hashes in one ComputeHash call and then calls Clear,
 * which releases that instance. Crc32 is used through the same HashAlgorithm calls, so the same
 * hex step applies to it.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ZENTANOR.DotNetDll
{
    /// <summary>
    /// 表示计算文件MD5值得类
    /// </summary>
    public sealed class HashHelper
    {
        /// <summary>
        /// 计算文件的MD5值
        /// </summary> 
        ///<param name="fileName">文件路径和名称</param> 
        /// <returns>MD5值</returns> 
        public static string ComputeMD5(string fileName)
        {
            // The result stays empty when the file is missing, so callers check for "" rather than
            // catching an exception.
            string hashMD5 = string.Empty;
            //检查文件是否存在，如果文件存在则进行计算，否则返回空值
            if (System.IO.File.Exists(fileName))
            {
                // FileShare.Read lets other readers open the file while it is hashed but keeps
                // writers out.
                using (System.IO.FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    //计算文件的MD5值
                    MD5 calculator = System.Security.Cryptography.MD5.Create();
                    byte[] buffer = calculator.ComputeHash(fs);
                    calculator.Clear();
                    //将字节数组转换成十六进制的字符串形式
                    StringBuilder hex = new StringBuilder();
                    for (int i = 0; i < buffer.Length; i++)
                    {
                        // "x2" pads each byte to two lowercase digits, so 10 becomes "0a"; MD5's
                        // 16 bytes give 32 characters.
                        hex.Append(buffer[i].ToString("x2"));
                    }
                    hashMD5 = hex.ToString();
                }//关闭文件流
            }//结束计算
            return hashMD5;
        }//ComputeMD5

        /// <summary>
        /// 计算文件的MD5值
        /// </summary> 
        /// <param name="fs">文件流</param> 
        /// <returns>MD5值</returns> 
        public static string ComputeMD5(System.IO.FileStream fs)
        {
            string hashMD5 = string.Empty;
            // The caller's stream is disposed here, and hashing starts at its current Position, so
            // a partly read stream hashes only what remains.
            using (fs)
            {
                //计算文件的MD5值
                MD5 calculator = System.Security.Cryptography.MD5.Create();
                byte[] buffer = calculator.ComputeHash(fs);
                calculator.Clear();
                //将字节数组转换成十六进制的字符串形式
                StringBuilder hex = new StringBuilder();
                for (int i = 0; i < buffer.Length; i++)
                {
                    hex.Append(buffer[i].ToString("x2"));
                }
                hashMD5 = hex.ToString();
            }
            //返回MD5值
            return hashMD5;
        }//ComputeMD5

        /// <summary>   
        /// 计算文件的CRC32值
        /// </summary>   
        ///<param name="fileName">文件路径和名称</param> 
        /// <returns>CRC32值</returns>  
        public static string ComputeCRC32(string fileName)
        {
            string hashCRC32 = string.Empty;
            //检查文件是否存在，如果文件存在则进行计算，否则返回空值
            if (System.IO.File.Exists(fileName))
            {
                using (System.IO.FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    //计算文件的CRC32值
                    Crc32 calculator = new Crc32();//this class define the Crc32 Algorithm calculate class
                    byte[] buffer = calculator.ComputeHash(fs);
                    calculator.Clear();
                    //将字节数组转换成十六进制的字符串形式
                    StringBuilder hex = new StringBuilder();
                    for (int i = 0; i < buffer.Length; i++)
                    {
                        hex.Append(buffer[i].ToString("x2"));
                    }
                    hashCRC32 = hex.ToString();
                }//关闭文件流
            }//结束计算
            return hashCRC32;
        }//ComputeCRC32

        /// <summary>   
        /// 计算文件的SHA1值
        /// </summary>   
        ///<param name="fileName">文件路径和名称</param> 
        /// <returns>SHA1值</returns>  
        public static string ComputeSHA1(string fileName)
        {
            string hashSHA1 = string.Empty;
            //检查文件是否存在，如果文件存在则进行计算，否则返回空值
            if (System.IO.File.Exists(fileName))
            {
                using (System.IO.FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    //计算文件的SHA1值
                    SHA1 calculator = System.Security.Cryptography.SHA1.Create();
                    byte[] buffer = calculator.ComputeHash(fs);
                    calculator.Clear();
                    //将字节数组转换成十六进制的字符串形式
                    StringBuilder hex = new StringBuilder();
                    for (int i = 0; i < buffer.Length; i++)
                    {
                        // SHA1 gives 20 bytes, so the text is 40 characters long.
                        hex.Append(buffer[i].ToString("x2"));
                    }
                    hashSHA1 = hex.ToString();
                }//关闭文件流
            }//结束计算
            return hashSHA1;
        }//ComputeSHA1

        /// <summary>
        /// The MemoryStream only adapts the array to ComputeHash(Stream); the whole array is hashed
        /// with the algorithm chosen by option.
        /// </summary>
        public static string ComputeHash(ComputeOptions option, byte[] s)
        {
            string hashString = string.Empty;

            using (System.IO.MemoryStream fs = new MemoryStream(s))
            {
                HashAlgorithm calculator = null;
                switch (option)
                {
                    case ComputeOptions.ComputeMD5:
                        calculator = System.Security.Cryptography.MD5.Create();
                        break;
                    case ComputeOptions.ComputeSHA1:
                        calculator = System.Security.Cryptography.SHA1.Create();
                        break;
                    // ComputeCRC32 uses the same Crc32 class as ComputeCRC32(string).
                    case ComputeOptions.ComputeCRC32:
                        calculator = new Crc32();
                        break;
                    default:
                        calculator = System.Security.Cryptography.HashAlgorithm.Create();
                        break;
                }

                byte[] buffer = calculator.ComputeHash(fs);
                calculator.Clear();
                //将字节数组转换成十六进制的字符串形式
                StringBuilder hex = new StringBuilder();
                for (int i = 0; i < buffer.Length; i++)
                {
                    hex.Append(buffer[i].ToString("x2"));
                }
                hashString = hex.ToString();
            }
            return hashString;
        }

        /// <summary>
        /// The caller's calculator is cleared after use, which releases it, so each call needs a
        /// new instance.
        /// </summary>
        public static string ComputeHash(System.Security.Cryptography.HashAlgorithm calculator, byte[] s)
        {
            string hashString = string.Empty;

            using (System.IO.MemoryStream fs = new MemoryStream(s))
            {
                byte[] buffer = calculator.ComputeHash(fs);
                calculator.Clear();
                //将字节数组转换成十六进制的字符串形式
                StringBuilder hex = new StringBuilder();
                for (int i = 0; i < buffer.Length; i++)
                {
                    hex.Append(buffer[i].ToString("x2"));
                }
                hashString = hex.ToString();
            }
            return hashString;
        }
    }
}
