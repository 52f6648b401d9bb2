/*
 * Builds the family name of an isolated column footing from its shape, cup-mouth type and step
 * count, then finds the file under 结构基础\柱下独基. The lookup first tries the folder directly and then
 * searches its subfolders. The alias members let the setting form's names map onto the same
 * values, so the name switches treat both spellings alike.
 */
using System.IO;

using Autodesk.Revit.DB;

using ZENTANOR.RevitBaseDll.Extends;
using ZENTANOR.DotNetDll;

namespace ZENTANOR.Foundation.Service
{
    /// <summary>
    /// 独基的形状
    /// </summary>
    public enum SelfShapeTypes
    {
        /// <summary>
        /// 规则台阶形
        /// </summary>
        Normer,
        /// <summary>
        /// 棱台形
        /// </summary>
        Trapezia,
        // 设定窗体中的名称
        Round = Normer,
        Cone = Trapezia,
    }
    /// <summary>
    /// 杯口类型
    /// </summary>
    public enum SelfCupMouthTypes
    {
        /// <summary>
        /// 无杯口
        /// </summary>
        None,
        /// <summary>
        /// 长方形杯口
        /// </summary>
        Rectangle,
        /// <summary>
        /// 圆形杯口
        /// </summary>
        Circle,
        // 设定窗体中的名称
        Plane = None,
        Rect = Rectangle,
        Cir = Circle,
    }
    /// <summary>
    /// 独立基础族的文件服务提供
    /// </summary>
    public class SelfStakeFamilyFileService:IFamilyFileService
    {
        /// <summary>
        /// 构造函数，指定名称
        /// </summary>
        /// <param name="selfShapeType">形状类型</param>
        /// <param name="selfCupMouthType">杯口类型</param>
        /// <param name="intStepCount">台阶数</param>
        public SelfStakeFamilyFileService(SelfShapeTypes selfShapeType,SelfCupMouthTypes selfCupMouthType, int intStepCount)
        {
            // The three values are fixed here and read every time FamilyName is built, so each
            // instance maps to one family name.
            this.selfShapeType = selfShapeType;
            this.stepCount = intStepCount;
            this.selfCupMouthType = selfCupMouthType;
        }
        private SelfShapeTypes selfShapeType;
        private SelfCupMouthTypes selfCupMouthType;
        private int stepCount;
        #region IFamilyFileService 成员
        /// <summary>
        /// 文件名
        /// </summary>
        public string FamilyFileName
        {
            get
            {
                // Tries the folder itself first, then a recursive search whose first hit is taken.
                // An empty string means no file was found, and a missing folder makes
                // Directory.GetFiles throw.
                string strFamilyDirectory = ZentanorFamilyPathManager.ZentanorFamilyDirectory;
                string strSubDirectory = Path.Combine(strFamilyDirectory, "结构基础\\柱下独基");
                string strFileName = Path.Combine(strSubDirectory, FamilyName + ".rfa");
                if (File.Exists(strFileName))
                {
                    return strFileName;
                }
                string[] arrSubFile = Directory.GetFiles(strSubDirectory, FamilyName + ".rfa",
                    SearchOption.AllDirectories);
                if (arrSubFile.Length > 0)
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
                // Pattern is shape, step count, then cup mouth. For example, Trapezia, Rectangle
                // and 2 give 锥形-2阶-矩形杯口.
                string strBase = "{0}-{1}阶-{2}";
                string strShape = string.Empty;
                string strCupMouth = string.Empty;
                switch (selfShapeType)
                {
                    // Round has the same value as Normer, so Round also takes this case; the same
                    // holds for Cone and Trapezia.
                    case SelfShapeTypes.Normer:
                        strShape = "台阶形";
                        break;
                    case SelfShapeTypes.Trapezia:
                        strShape = "锥形";
                        break;
                }

                // An enum value outside the listed cases leaves its part empty, so the name then
                // starts or ends with a bare hyphen.
                switch (selfCupMouthType)
                {
                    case SelfCupMouthTypes.None:
                        strCupMouth = "平形";
                        break;
                    case SelfCupMouthTypes.Rectangle:
                        strCupMouth = "矩形杯口";
                        break;
                    case SelfCupMouthTypes.Circle:
                        strCupMouth = "圆形杯口";
                        break;

                }
                // The step count is formatted as given, with no range check.
                strBase = string.Format(strBase, strShape, stepCount, strCupMouth);
                return strBase; 
            }
        }

        public BuiltInCategory FamilyCategory
        {
            get { return BuiltInCategory.OST_StructuralFoundation; }
        }

        #endregion
    }
}
