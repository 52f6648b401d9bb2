/*
 * Holds one frame section's number, name, type, offset and its list of numeric section parameters.
 * The constructor creates an empty parameter list so callers can add to it at once, while Offset
 * stays null until it is assigned.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using ZENTANOR.FrameSection;
using ZENTANOR.RevitBaseDll.Extends;

namespace ZENTANOR.T3ptToRevit.BusinessDeal.CommonClass
{
    public class Section
    {
        public Section()
        {
            SectionSteel = new List<double>();
        }
        /// <summary>
        /// 截面编号
        /// </summary>
        public String SerialNo { get; set; }
        /// <summary>
        /// 截面名称
        /// </summary>
        public String Name { get; set; }
        /// <summary>
        /// 截面参数
        /// </summary>
        public List<double> SectionSteel { get; set; }
        /// <summary>
        /// 截面类型
        /// </summary>
        public SectionEnum TypeId { get; set; }
        /// <summary>
        /// 偏移量
        /// </summary>
        public XYZ Offset { get; set; }
    }
}
