using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace ZENTANOR.DotNetDll
{
    /// <summary>
    /// 工程文件：ProjectData 的二进制序列化文件
    /// </summary>
    public static partial class SerializerHelper
    {
        public static object GetProjData(string strProjFile)
        {
            using (FileStream fs = new FileStream(strProjFile, FileMode.Open, FileAccess.Read))
            {
                return new BinaryFormatter().Deserialize(fs);
            }
        }

        public static void SaveProjData(string strProjFile, ProjectData projData)
        {
            using (FileStream fs = new FileStream(strProjFile, FileMode.Create, FileAccess.Write))
            {
                new BinaryFormatter().Serialize(fs, projData);
            }
        }
    }
}
