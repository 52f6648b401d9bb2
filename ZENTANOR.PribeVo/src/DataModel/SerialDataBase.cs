using System;
using System.Data;

namespace ZENTANOR.PribeVo.DataModel
{
    /// <summary>
    /// 报表数据集：报表窗体统计用的强类型表（钢筋汇总、简表、构件长度、明细、接头、混凝土）
    /// </summary>
    public class SerialDataBase : DataSet
    {
        public SerialDataBase()
        {
            DataSetName = "SerialDataBase";
            Tables.Add(new BeamRebarLDataDataTable());
            Tables.Add(new BeamRebarSimpleDataDataTable());
            Tables.Add(new BeamRebarCLengthDataDataTable());
            Tables.Add(new BeamSNDataDataTable());
            Tables.Add(new BLinkTypeDataTable());
            Tables.Add(new BeamBetonDetailDataTable());
        }

        public BeamRebarCLengthDataDataTable BeamRebarCLengthData
        {
            get { return (BeamRebarCLengthDataDataTable)Tables["BeamRebarCLengthData"]; }
        }

        public BeamSNDataDataTable BeamSNData
        {
            get { return (BeamSNDataDataTable)Tables["BeamSNData"]; }
        }

        /// <summary>
        /// 按“列名;标题;类型[;默认值]”添加列
        /// </summary>
        private static void AddColumns(DataTable table, params string[] columns)
        {
            foreach (string column in columns)
            {
                string[] parts = column.Split(';');
                DataColumn dc = table.Columns.Add(parts[0], Type.GetType("System." + parts[2]));
                dc.Caption = parts[1];
                if (parts.Length > 3)
                {
                    dc.DefaultValue = Convert.ChangeType(parts[3], dc.DataType);
                }
            }
        }

        #region 钢筋汇总表（按楼层）
        public class BeamRebarLDataDataTable : DataTable
        {
            public BeamRebarLDataDataTable() : base("BeamRebarLData")
            {
                AddColumns(this, "Floor;楼层;String", "ConcreteVolume;混凝土量m³;Double", "Total;合计;Double;0");
            }

            public BeamRebarLDataRow NewBeamRebarLDataRow()
            {
                return (BeamRebarLDataRow)NewRow();
            }

            protected override Type GetRowType()
            {
                return typeof(BeamRebarLDataRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new BeamRebarLDataRow(builder);
            }
        }

        public class BeamRebarLDataRow : DataRow
        {
            internal BeamRebarLDataRow(DataRowBuilder rb) : base(rb)
            {
            }

            public string Floor
            {
                get { return (string)this["Floor"]; }
                set { this["Floor"] = value; }
            }

            public double Total
            {
                get { return (double)this["Total"]; }
                set { this["Total"] = value; }
            }
        }
        #endregion

        #region 钢筋简表（按等级、直径）
        public class BeamRebarSimpleDataDataTable : DataTable
        {
            public BeamRebarSimpleDataDataTable() : base("BeamRebarSimpleData")
            {
                AddColumns(this, "Index;序号;String", "RebarGrade;钢筋等级;String", "RebarDia;直径mm;Double",
                    "Length;长度m;Double", "PjWeight;单位重量kg/m;Double", "Weight;重量kg;Double", "Remark;备注;String");
            }

            public BeamRebarSimpleDataRow this[int index]
            {
                get { return (BeamRebarSimpleDataRow)Rows[index]; }
            }

            public BeamRebarSimpleDataRow NewBeamRebarSimpleDataRow()
            {
                return (BeamRebarSimpleDataRow)NewRow();
            }

            protected override Type GetRowType()
            {
                return typeof(BeamRebarSimpleDataRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new BeamRebarSimpleDataRow(builder);
            }
        }

        public class BeamRebarSimpleDataRow : DataRow
        {
            internal BeamRebarSimpleDataRow(DataRowBuilder rb) : base(rb)
            {
            }

            public string Index
            {
                get { return (string)this["Index"]; }
                set { this["Index"] = value; }
            }

            public string RebarGrade
            {
                get { return (string)this["RebarGrade"]; }
                set { this["RebarGrade"] = value; }
            }

            public double RebarDia
            {
                get { return (double)this["RebarDia"]; }
                set { this["RebarDia"] = value; }
            }

            public double Length
            {
                get { return (double)this["Length"]; }
                set { this["Length"] = value; }
            }

            public double PjWeight
            {
                get { return (double)this["PjWeight"]; }
                set { this["PjWeight"] = value; }
            }

            public double Weight
            {
                get { return (double)this["Weight"]; }
                set { this["Weight"] = value; }
            }

            public string Remark
            {
                get { return (string)this["Remark"]; }
                set { this["Remark"] = value; }
            }
        }
        #endregion

        #region 构件钢筋长度表
        public class BeamRebarCLengthDataDataTable : DataTable
        {
            public BeamRebarCLengthDataDataTable() : base("BeamRebarCLengthData")
            {
                AddColumns(this, "StandardFloor;标准层号;String", "SerialNo;编号;String", "SerialCount;同号数;Int32",
                    "StrideCount;跨数;Int32", "ConcreteVolume;混凝土量m³;Double", "TotalConcreteVolume;同号混凝土量m³;Double",
                    "TotalLength;合计;Double;0");
            }

            public BeamRebarCLengthDataRow NewBeamRebarCLengthDataRow()
            {
                return (BeamRebarCLengthDataRow)NewRow();
            }

            protected override Type GetRowType()
            {
                return typeof(BeamRebarCLengthDataRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new BeamRebarCLengthDataRow(builder);
            }
        }

        public class BeamRebarCLengthDataRow : DataRow
        {
            internal BeamRebarCLengthDataRow(DataRowBuilder rb) : base(rb)
            {
            }

            public double TotalLength
            {
                get { return (double)this["TotalLength"]; }
                set { this["TotalLength"] = value; }
            }
        }
        #endregion

        #region 钢筋明细表
        public class BeamSNDataDataTable : DataTable
        {
            public BeamSNDataDataTable() : base("BeamSNData")
            {
                AddColumns(this, "StandardFloor;标准层号;String", "SerialNo;编号;String", "Count;构件数;Int32",
                    "SameCount;同号数;Int32", "RebarOrder;筋号;String", "RebarGrade;级别;String", "RebarDia;直径;Double",
                    "CountImage;钢筋简图;Object", "PerLength;单长mm;String", "RebarCount;根数;Int32",
                    "TotalLength;总长m;Double", "PerWeight;单重kg;String", "TotalWeight;总重kg;Double",
                    "RebarDivision;分类;String");
            }
        }
        #endregion

        #region 钢筋接头表
        public class BLinkTypeDataTable : DataTable
        {
            public BLinkTypeDataTable() : base("BLinkType")
            {
                AddColumns(this, "Index;序号;String", "RebarDia;直径;Double",
                    "colligation;绑扎搭接;Int32", "stresssolder;电渣压力焊;Int32", "symmetricallysolder;闪光对焊;Int32",
                    "doublesolder;搭接双面焊;Int32", "bosseyedsolder;搭接单面焊;Int32", "sleeve;套筒连接;Int32",
                    "straightwhorl;直螺纹连接;Int32", "taperwhorl;锥螺纹连接;Int32", "SubTotal;小计;Int32;0");
            }

            public BLinkTypeRow NewBLinkTypeRow()
            {
                return (BLinkTypeRow)NewRow();
            }

            protected override Type GetRowType()
            {
                return typeof(BLinkTypeRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new BLinkTypeRow(builder);
            }
        }

        public class BLinkTypeRow : DataRow
        {
            internal BLinkTypeRow(DataRowBuilder rb) : base(rb)
            {
            }

            public string Index
            {
                get { return (string)this["Index"]; }
                set { this["Index"] = value; }
            }

            public int SubTotal
            {
                get { return (int)this["SubTotal"]; }
                set { this["SubTotal"] = value; }
            }
        }
        #endregion

        #region 混凝土明细表
        public class BeamBetonDetailDataTable : DataTable
        {
            public BeamBetonDetailDataTable() : base("BeamBetonDetail")
            {
                AddColumns(this, "StandardFloor;标准层号;String", "SerialNo;梁号;String", "ClassType;类型;String",
                    "SerialCount;同号梁数;Int32", "StrideNo;跨号;Int32", "Span;跨长;Double", "ConcreteGrade;混凝土等级;String",
                    "Width;梁宽;Double", "Height;梁高;Double", "ConcreteVolume;梁砼量m³;Double",
                    "AllConcreteVolume;同号梁砼量m³;Double", "TotalConcreteVolume;砼总量m³;Double");
            }

            public BeamBetonDetailRow NewBeamBetonDetailRow()
            {
                return (BeamBetonDetailRow)NewRow();
            }

            protected override Type GetRowType()
            {
                return typeof(BeamBetonDetailRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new BeamBetonDetailRow(builder);
            }
        }

        public class BeamBetonDetailRow : DataRow
        {
            internal BeamBetonDetailRow(DataRowBuilder rb) : base(rb)
            {
            }

            public string StandardFloor
            {
                get { return (string)this["StandardFloor"]; }
                set { this["StandardFloor"] = value; }
            }

            public string SerialNo
            {
                get { return (string)this["SerialNo"]; }
                set { this["SerialNo"] = value; }
            }

            public string ClassType
            {
                get { return (string)this["ClassType"]; }
                set { this["ClassType"] = value; }
            }

            public int SerialCount
            {
                get { return (int)this["SerialCount"]; }
                set { this["SerialCount"] = value; }
            }

            public string ConcreteGrade
            {
                get { return (string)this["ConcreteGrade"]; }
                set { this["ConcreteGrade"] = value; }
            }

            public double Width
            {
                get { return (double)this["Width"]; }
                set { this["Width"] = value; }
            }

            public double Height
            {
                get { return (double)this["Height"]; }
                set { this["Height"] = value; }
            }

            public double ConcreteVolume
            {
                get { return (double)this["ConcreteVolume"]; }
                set { this["ConcreteVolume"] = value; }
            }

            public double AllConcreteVolume
            {
                get { return (double)this["AllConcreteVolume"]; }
                set { this["AllConcreteVolume"] = value; }
            }
        }
        #endregion
    }
}
