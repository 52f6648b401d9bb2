using System.IO;
using Autodesk.Revit.DB;

namespace ZENTANOR.RevitBaseDll.Extends
{
    /// <summary>
    /// 族文件升级
    /// </summary>
    public static class FamilyFileUpdateExtend
    {
        /// <summary>
        /// 在当前版本中打开族文件 path 并另存为 outPath（目标文件夹不存在时创建）。
        /// 不是族文件时返回 false；打开或保存的异常交给调用者。
        /// </summary>
        public static bool UpdateFamilyFile(this Document doc, string path, string outPath)
        {
            Document familyDoc = doc.Application.OpenDocumentFile(path);
            try
            {
                if (!familyDoc.IsFamilyDocument)
                {
                    return false;
                }
                Directory.CreateDirectory(Path.GetDirectoryName(outPath));
                familyDoc.SaveAs(outPath);
                return true;
            }
            finally
            {
                familyDoc.Close(false);
            }
        }
    }
}
