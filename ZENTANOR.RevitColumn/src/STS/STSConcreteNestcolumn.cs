/*
 * Defines the contracts for node placement. A config exposes node type, category, base level,
 * validation and a named parameter set. A setup adds a creation style and its owning form. A
 * creation object builds from a setup using a family symbol.
 */
using System;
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
    public enum NTTypes
    {
        /// <summary>
        /// 单个布置
        /// </summary>
        Single = 0
    }
    /// <summary>
    /// 种类
    /// </summary>
    public enum NTCategorys
    {
        /// <summary>
        /// 节点1
        /// </summary>
        NT1,
        /// <summary>
        /// 节点二
        /// </summary>
        NT2,

    }
    /// <summary>
    /// 梁配置器接口
    /// </summary>
    public interface ISTSNTConfig
    {

        NTTypes NTType { get; }
        /// <summary>
        /// 梁种类
        /// </summary>
        NTCategorys NTCategory { get; }

        Level BaseLevel { get; }

        /// <summary>
        /// Returns whether the current parameter values pass validation.
        /// </summary>
        bool ValidateParams();
        ZENTANOR.RevitBaseDll.Extends.NamedParamSet Parameters { get; }
    }

    public interface ISTSNTCreation
    {
        ISTSNTSetup Setup { get; }
        FamilySymbol Symbol { get; }//创建梁族
        /// <summary>
        /// Reports the placement outcome as a Revit command Result.
        /// </summary>
        Autodesk.Revit.UI.Result Create();
    }

    public interface ISTSNTSetup : ISTSNTConfig
    {
        CreateStyles CreateType { get; }
        System.Windows.Forms.Form OwnerForm { get; }
    }

}
