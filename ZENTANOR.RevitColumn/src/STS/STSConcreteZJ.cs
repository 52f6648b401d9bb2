using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows.Forms;
using ZENTANOR.RevitBaseDll;
using StructureType = Autodesk.Revit.DB.Structure.StructuralType;
using ZENTANOR.RevitBaseDll.Extends;


namespace ZENTANOR.RevitColumn.STS
{
   /// <summary>
    /// 类型
    /// </summary>
    public enum ZJTypes
    {
        /// <summary>
        /// 角节点
        /// </summary>
        JiaoJie = 0,
       /// <summary>
        /// 刚节点
       /// </summary>
        GangJie=1
    }
    /// <summary>
    /// 层次
    /// </summary>
    public enum ZJTypeDetails
    {
         /// <summary>
        /// 层次1
        /// </summary>
        T1 = 0,
        /// <summary>
        /// 层次2
        /// </summary>
        T2 = 1,
        /// <summary>
        /// 层次3
        /// </summary>
        T3 = 2
    }
    /// <summary>
    /// 种类
    /// </summary>
    public enum ZJCategorys
    {
        /// <summary>
        /// 角柱1_黄色
        /// </summary>
        J1_Y,
         /// <summary>
        /// 角柱2_黄色
        /// </summary>
        J2_Y,
         /// <summary>
        /// 角柱3_黄色
        /// </summary>
        J3_Y,
        /// <summary>
        ///角柱1_白色
        /// </summary>
        J1_W,
         /// <summary>
        ///角柱2_白色
        /// </summary>
        J2_W,
         /// <summary>
        ///角柱3_白色
        /// </summary>
        J3_W,
         /// <summary>
        /// 刚柱1_黄色
        /// </summary>
        G1_Y,
         /// <summary>
        /// 刚柱2_黄色
        /// </summary>
        G2_Y,
         /// <summary>
        /// 刚柱1_白色
        /// </summary>
        G1_W,
         /// <summary>
        ///刚柱2_白色
        /// </summary>
        G2_W
    }
    /// <summary>
    /// 梁配置器接口
    /// </summary>
    public interface ISTSZJConfig
    {

        /// <summary>
        /// Type and detail values are fixed explicitly, so renumbering them changes any value
        /// stored or compared as an int. Categories pair a corner (J) or rigid (G) column number
        /// with a colour suffix, Y yellow or W white, and rigid ones stop at 2.
        /// </summary>
        ZJTypes ZJType { get; }
        /// <summary>
        /// 梁种类
        /// </summary>
        ZJTypeDetails ZJTypeDetail { get; }
        /// <summary>
        ///种类 
        /// </summary>
        ZJCategorys ZJCategory { get; }

        Level BaseLevel { get; }

        bool ValidateParams();
        ZENTANOR.RevitBaseDll.Extends.NamedParamSet Parameters { get; }
    }

    /// <summary>
    /// Mirrors ISTSColumnCreation for corner columns: the setup, the family symbol to create and a
    /// Create call returning the Revit result.
    /// </summary>
    public interface ISTSZJCreation
    {
        ISTSZJSetup Setup { get; }
        FamilySymbol Symbol { get; }//创建梁族
        Autodesk.Revit.UI.Result Create();
    }

    /// <summary>
    /// Adds the creation style and the form used to collect the corner column settings, in the same
    /// way as the column and joint setups.
    /// </summary>
    public interface ISTSZJSetup : ISTSZJConfig
    {
        CreateStyles CreateType { get; }
        System.Windows.Forms.Form OwnerForm { get; }
    }
}
