/*
 * Holds rebar data for the beam import: a named group of CDataRebar items, and a struct of per-bar
 * values from which a shape code, a start point and a location line are derived on each read.
 * Origin shifts the transform origin by OrderVec1, and Location is built from Origin, so both give
 * null while Trans is unset. Nothing derived is cached; each read recomputes from the current
 * fields.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using REA = Autodesk.Revit.DB.Architecture;
using ZENTANOR.RevitBaseDll.Extends;


namespace ZENTANOR.FenlabexToRevit.Beam
{
    /// <summary>
    /// Pairs a name with a list of CDataRebar; the constructor starts the list empty rather than
    /// null, though the setter can replace it.
    /// </summary>
    public class CDataKua
    {
        string _name;
        List<CDataRebar> _rebars;
        /// <summary>
        /// 构造方法
        /// </summary>
        public CDataKua() { Rebars = new List<CDataRebar>(); }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get => _name; set => _name = value; }

        /// <summary>
        /// 钢筋列表
        /// </summary>
        public List<CDataRebar> Rebars { get => _rebars; set => _rebars = value; }
    }
    /// <summary>
    /// 配筋数据
    /// </summary>
    public struct CDataPRebar
    {
        int _number;
        Element _host;
        Transform _trans;
        double _length;
        double _leftLength;
        double _rightLength;
        double _rebarD;
        CRebarType _type;
        ZENTANOR.EvlaTo.RebarData _data;
        XYZ _orderPoint;

        /// <summary>
        /// Offset added to Trans.Origin by Origin; if left null, it is replaced by XYZ.Zero on the
        /// first Origin read.
        /// </summary>
        XYZ _orderVec;

        /// <summary>
        /// 编号
        /// </summary>
        public int Number { get => _number; set => _number = value; }

        /// <summary>
        /// 宿主构件
        /// </summary>
        public Element Host { get => _host; set => _host = value; }

        /// <summary>
        /// 坐标变换
        /// </summary>
        public Transform Trans { get => _trans; set => _trans = value; }

        /// <summary>
        /// 长度
        /// </summary>
        public double Length { get => _length; set => _length = value; }

        /// <summary>
        /// 左端长度
        /// </summary>
        public double LeftLength { get => _leftLength; set => _leftLength = value; }
        /// <summary>
        /// 右端长度
        /// </summary>
        public double RightLength { get => _rightLength; set => _rightLength = value; }

        /// <summary>
        /// 钢筋直径
        /// </summary>
        public double RebarD { get => _rebarD; set => _rebarD = value; }
        /// <summary>
        /// 钢筋类型
        /// </summary>
        public CRebarType Type { get => _type; set => _type = value; }

        /// <summary>
        /// 钢筋数据
        /// </summary>
        public ZENTANOR.EvlaTo.RebarData m_Data { get => _data; set => _data = value; }

        /// <summary>
        /// 排序点
        /// </summary>
        public XYZ OrderPoint { get => _orderPoint; set => _orderPoint = value; }

        /// <summary>
        /// 排序偏移方向
        /// </summary>
        public XYZ OrderVec1 { get => _orderVec; set => _orderVec = value; }

        /// <summary>
        /// 设置顺序方向
        /// </summary>
        public void SetOrderVec(XYZ value) { OrderVec1 = value; }
        /// <summary>
        /// 钢筋形状类型
        /// </summary>
        public int RebarType
        {
            get
            {
                // Both end lengths nonzero gives 20, both zero gives 0, and exactly one nonzero
                // gives 8; for example, LeftLength 0.3 with RightLength 0 returns 8. The
                // comparisons are exact, so any nonzero length counts as present.
                if (LeftLength != 0 && RightLength != 0) return 20;
                else if (LeftLength == 0 && RightLength == 0) return 0;
                else return 8;
            }
        }
        /// <summary>
        /// 钢筋定位线
        /// </summary>
        public Curve Location
        {
            get
            {
                // Origin is null whenever Trans is null, so a missing transform yields no curve.
                if (Origin != null && Trans != null)
                {
                    // Runs Length along Trans.BasisX from Origin: Origin (0,0,0), BasisX (1,0,0)
                    // and Length 5 end at (5,0,0).
                    return PubMethodR.CreateBound(Origin, Trans.BasisX * Length + Origin);
                }
                else return null;
            }
        }

        /// <summary>
        /// 起点
        /// </summary>
        public XYZ Origin
        {
            get
            {
                // A null offset is stored as zero on this struct instance so the sum below never
                // adds null.
                if (OrderVec1 == null) OrderVec1 = XYZ.Zero;
                // For example, Trans.Origin (1,2,0) plus OrderVec1 (0,0.1,0) gives (1,2.1,0).
                if (Trans != null) return Trans.Origin + OrderVec1;
                else return null;
            }
        }
    }
}
