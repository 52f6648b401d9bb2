/*
 * Maps each pile type to a fixed family name and finds that family file under 结构基础\桩基. The lookup
 * first tries the folder directly and then searches its subfolders recursively. The Chinese alias
 * members share values with the coded ones, so the form's names resolve to the same families.
 */
using System.IO;

using Autodesk.Revit.DB;

using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.Foundation.Service
{
    /// <summary>
    /// 桩的类型枚举
    /// </summary>
    public enum StakeFoundTypes
    {
        /// <summary>
        /// 方桩
        /// </summary>
        YZRectangle,
        /// <summary>
        /// 管桩
        /// </summary>
        YZCircle,
        /// <summary>
        /// 钢管桩
        /// </summary>
        SteelCircle,
        /// <summary>
        /// 灌注桩
        /// </summary>
        GuanZhu,
        // 设定窗体中的名称
        预制砼方桩 = YZRectangle,
        预制砼管桩 = YZCircle,
        钢管桩 = SteelCircle,
        灌注桩 = GuanZhu,
    }
    /// <summary>
    /// 桩基族的文件服务提供
    /// </summary>
    public class StakeFoundFamilyFileService:IFamilyFileService
    {
        /// <summary>
        /// 构造函数，指定名称
        /// </summary>
        /// <param name="stakeFoundType">桩类型</param>
        public StakeFoundFamilyFileService(StakeFoundTypes stakeFoundType)
        {
            // The pile type is fixed here and decides both FamilyName and the file searched for.
            this.stakeFoundType = stakeFoundType;
        }
        private StakeFoundTypes stakeFoundType;
        #region IFamilyFileService 成员
        /// <summary>
        /// 文件名
        /// </summary>
        public string FamilyFileName
        {
            get 
            {
                // The direct path is tried first, then a recursive search whose first hit is
                // taken. An empty string means no file was found, and a missing folder makes
                // Directory.GetFiles throw.
                string strFamilyDirectory = ZentanorFamilyPathManager.ZentanorFamilyDirectory;
                string strSubDirectory = Path.Combine(strFamilyDirectory, 
                    "结构基础\\桩基");
                string strFileName = Path.Combine(strSubDirectory, FamilyName + ".rfa");
                if(File.Exists(strFileName))
                {
                    return strFileName;
                }
                string[] arrSubFile = Directory.GetFiles(strSubDirectory, FamilyName + ".rfa",
                    SearchOption.AllDirectories);
                if(arrSubFile.Length>0)
                {
                    return arrSubFile[0];
                }
               
                return string.Empty; 
            }
        }
        /// <summary>
        /// 族名
        /// </summary>
        public string FamilyName
        {
            get 
            {
                string strResult = string.Empty;
                // Each alias such as 预制砼方桩 equals its coded member, so it takes the same case. For
                // example, SteelCircle and 钢管桩 both give 桩基-钢管桩-空心.
                switch (stakeFoundType)
                {
                    case StakeFoundTypes.YZRectangle:
                        strResult = "桩基-预制砼方桩";
                        break; ;
                    case StakeFoundTypes.YZCircle:
                        strResult = "桩基-预制砼管桩";
                        break;
                    case StakeFoundTypes.SteelCircle:
                        strResult = "桩基-钢管桩-空心";
                        break;
                    case StakeFoundTypes.GuanZhu:
                        strResult = "桩基-灌注桩";
                        break;
                }
                // A value not listed in the switch returns an empty name.
                return strResult; 
            }
        }
        /// <summary>
        /// 构件族分类
        /// </summary>
        public Autodesk.Revit.DB.BuiltInCategory FamilyCategory
        {
            get { return BuiltInCategory.OST_StructuralFoundation; }
        }
        #endregion
    }
}
