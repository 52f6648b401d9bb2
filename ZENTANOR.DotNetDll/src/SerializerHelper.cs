using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace ZENTANOR.DotNetDll
{
    /// <summary>
    /// 对象的二进制序列化(字节数组，或Base64文本)，反序列化得到原类型的对象
    /// </summary>
    public static partial class SerializerHelper
    {
        public static byte[] SerializeBytes(object obj)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, obj);
                return ms.ToArray();
            }
        }

        public static object DeSerializeBytes(byte[] buffer)
        {
            using (MemoryStream ms = new MemoryStream(buffer))
            {
                return new BinaryFormatter().Deserialize(ms);
            }
        }

        public static string SerializeObject(object obj)
        {
            return Convert.ToBase64String(SerializeBytes(obj));
        }

        public static object DeSerializeObject(string strValue)
        {
            return DeSerializeBytes(Convert.FromBase64String(strValue));
        }
    }
}
