using System;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using DataTable = System.Data.DataTable;
using DataRow = System.Data.DataRow;
using Autodesk.Revit.UI;
using ZENTANOR.RevitBaseDll.Extends;

using StructureType = Autodesk.Revit.DB.Structure.StructuralType;
using ZENTANOR.RevitBaseDll;
using ZENTANOR.RevitBaseDll.XData;
using XYZ = Autodesk.Revit.DB.XYZ;
using Line = Autodesk.Revit.DB.Line;

namespace ZENTANOR.RevitColumn.STS
{    /// <summary>
     /// 类型
     /// </summary>
    public enum ColumnTypes
    {
        /// <summary>
        /// 单个布置
        /// </summary>
        Single = 0
    }
    /// <summary>
    /// 种类
    /// </summary>
    public enum ColumnCategorys
    {
        /// <summary>
        /// 柱等一 宽1000
        /// </summary>
        ColumnEq,
        /// <summary>
        /// 梯形梁等一 宽700
        /// </summary>
        ColumnTrapezia,
        /// <summary>
        /// 柱不等一 长x1000 宽y700
        /// </summary>
        ColumnUnEq1,
        /// <summary>
        /// 柱不等一 长x700 宽y1000
        /// </summary>
        ColumnUnEq2,

    }
    /// <summary>
    /// 连接方式
    /// </summary>
    public enum ConnectTypes
    {
        /// <summary>
        /// 竖向布置
        /// </summary>
        VerticalPut,
        /// <summary>
        /// 平面布置
        /// </summary>
        PlanePut,
    }
    /// <summary>
    /// 梁配置器接口
    /// </summary>
    public interface ISTSColumnConfig
    {

        /// <summary>
        /// Chooses which setup ColumnCmds builds, and only Single is handled there. In Execute it
        /// is also compared with the open setup's type to refuse a second command.
        /// </summary>
        ColumnTypes ColumnType { get; }
        /// <summary>
        /// 梁种类
        /// </summary>
        ColumnCategorys ColumnCategory { get; }
        /// <summary>
        /// 连接方式
        /// </summary>
        ConnectTypes ConnectType { get; }
        double BeamSlopAngle { get; }
        string Materials { get; }

        Level BaseLevel { get; }
        Level TopLevelT { get; }
        double BaseOffset { get; }
        double TopOffset { get; }
        double DataX { get; }
        double DataY { get; }
        double RoundAngle { get;}
        bool FixGridMove { get; }
        bool ValidateParams();
        ZENTANOR.RevitBaseDll.Extends.NamedParamSet Parameters { get; }
    }

    /// <summary>
    /// Created by ColumnCmds.ExecuteModal from a confirmed setup. Returning Cancelled from Create
    /// stops the dialog from reopening.
    /// </summary>
    public interface ISTSColumnCreation
    {
        ISTSColumnSetup Setup { get; }
        FamilySymbol Symbol { get; }//创建梁族
        Autodesk.Revit.UI.Result Create();
    }

    /// <summary>
    /// Adds the creation style and the form that ColumnCmds shows, either modeless with the Revit
    /// window as owner or as a modal dialog.
    /// </summary>
    public interface ISTSColumnSetup : ISTSColumnConfig
    {
        CreateStyles CreateType { get; }
        /// <summary>
        /// Execute shows this form without blocking, so the same setup object stays alive between
        /// calls.
        /// </summary>
        System.Windows.Forms.Form OwnerForm { get;}
    }

}
