/*
 * Defines the column layouts for the program's data tables: a parameter table, lookup tables for
 * bend deductions, anchorage lengths, hoop coefficients and rebar unit weight, and the input and
 * result tables for beams, columns, shear walls and slabs. Every method follows one pattern. It
 * fixes a table name, fills a new list with "name;alias;type" strings in the order the columns
 * should appear, and returns whatever ComMethod.MakeDataTable builds from that pair. The class
 * holds no fields and its methods share no state, so they can be called in any order and any
 * number of times. Within this class, a column is added, removed or retyped only by editing the
 * string list of the matching method.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZENTANOR.DotNetDll;
using System.Data;

namespace ZENTANOR.EvlaTo
{
    /// <summary>
    /// 产生一个数据表定义。
    /// </summary>
    public class ProjTableDef
    {
        /// <summary>
        /// 工程数据表
        /// </summary>
        public static DataTable MakeSysParamterTb()
        {
            // The name string goes to MakeDataTable unchanged, so renaming it here renames every
            // table this method produces.
            String tableName = "SysParamter";

            // Each entry holds three parts split by semicolons: the column name, a Chinese alias,
            // and a type name such as String, Int32 or Double. A new list is created on every
            // call, so no two calls share one.
            List<String> fieldAndAlas = new List<string>();
            // Example: "ParaId;Id;String" splits at its two semicolons into the name ParaId, the
            // alias Id and the type String. An entry with more or fewer semicolons would not have
            // this three-part shape.
            fieldAndAlas.Add("ParaId;Id;String");
            fieldAndAlas.Add("ParaName;参数名;String");
            fieldAndAlas.Add("ParaValue;参数值;String");
            
            // Three entries reach MakeDataTable here, and all three are String, so every parameter
            // value in this table is held as text.
            return ComMethod.MakeDataTable(tableName, fieldAndAlas);

        }




        /// <summary>
        /// 钢筋差值信息数据表
        /// </summary>
        public static DataTable MakeBendSubtractLenTb()
        {
            String tableName = "BendSubtractLen";

            List<String> fieldAndAlas = new List<string>();
            // All three columns are Double, so the bend angle, the bend radius and the length
            // deduction can each hold fractional values.
            fieldAndAlas.Add("BendAngle;弯曲角度;Double");
            fieldAndAlas.Add("BendRadius;弯曲半径;Double");    
            fieldAndAlas.Add("SubtractLen;钢筋差值;Double");

            // SubtractLen uses the same name and type as the SubtractLen column of every rebar
            // result table further down.
            return ComMethod.MakeDataTable(tableName, fieldAndAlas);

        }

        /// <summary>
        /// 锚固长度的数据表
        /// </summary>
        public static DataTable MakeJoinLengthTb()
        {
            // The table name is the same text as its last column, JoinLength. One names the table
            // and the other names a column inside it.
            String tableName = "JoinLength";

            List<String> fieldAndAlas = new List<string>();
            // RebarGrade is the only String column here; Kzdj, ConcreteGrade and JoinLength are
            // all Int32.
            fieldAndAlas.Add("RebarGrade;钢筋区分;String");         // 钢筋等级
            fieldAndAlas.Add("Kzdj;抗震等级;Int32");
            // ConcreteGrade is Int32 here but String in BeamGeneral, ColumnGeneral, WallAZ, WallQ,
            // WallLL and SlabGeneral. A value taken from one of those tables must be converted
            // between text and number before it is compared with this column.
            fieldAndAlas.Add("ConcreteGrade;混凝土强度等级;Int32");
            fieldAndAlas.Add("JoinLength;锚固长度;Int32");

            return ComMethod.MakeDataTable(tableName, fieldAndAlas);

        }

        /// <summary>
        /// 箍筋搭接系数表
        /// </summary>
        public static DataTable MakeHoopRebarNnTb()
        {
            String tableName = "HoopRebarNn";

            List<String> fieldAndAlas = new List<string>();
            // LimbCount, UpRebarCount and DownRebarCount are three Int32 inputs that sit beside
            // the Nn coefficient.
            fieldAndAlas.Add("LimbCount;肢箍;Int32");             // 箍筋肢数
            fieldAndAlas.Add("UpRebarCount;上部筋根数;Int32");     // 上部筋根数
            fieldAndAlas.Add("DownRebarCount;下部筋根数;Int32");   // 下部筋根数
            // Nn is declared Int32, so each row stores the coefficient as a whole number and a
            // fractional coefficient would not fit.
            fieldAndAlas.Add("Nn;系数;Int32");

            return ComMethod.MakeDataTable(tableName, fieldAndAlas);

        }

        /// <summary>
        /// 箍筋长度调整值表
        /// </summary>
        public static DataTable MakeHoopRebarKTb()
        {
            String tableName = "HoopRebarK";

            List<String> fieldAndAlas = new List<string>();
            // RebarCount comes before LimbCount here, while HoopRebarNn lists LimbCount first.
            // Code that reads columns by position rather than by name would see the two tables
            // differently.
            fieldAndAlas.Add("RebarCount;纵筋计算根数;Int32");
            fieldAndAlas.Add("LimbCount;肢箍;Int32");             // 箍筋肢数
            // Like Nn, K is Int32, so this adjustment value is held as a whole number.
            fieldAndAlas.Add("K;系数;Int32");

            return ComMethod.MakeDataTable(tableName, fieldAndAlas);

        }

        /// <summary>
        ///  钢筋理论重量
        /// </summary>
        public static DataTable MakeRebarWeightTb()
        {
            String tableName = "RebarWeight";

            List<String> fieldAndAlas = new List<string>();
            // Both columns are Double. RebarDia is also Double in BeamProject, ColumnProject,
            // WallProject and SlabProject, so diameters from those tables match this one without
            // any type conversion.
            fieldAndAlas.Add("RebarDia;钢筋直径;Double");    // 钢筋直径
            fieldAndAlas.Add("UnitWeight;单位重量;Double");  // 单位重量

            return ComMethod.MakeDataTable(tableName, fieldAndAlas);

        }

        /// <summary>
        /// 梁的总体信息数据表
        /// </summary>
        public static DataTable MakeBeamGeneralTb()
        {
            String tableName = "BeamGeneral";

            List<String> fieldAndAlas = new List<string>();
            // The first six entries are all Int32. This includes the IsAdd and IsWKL yes/no
            // columns, which are held as Int32 rather than Boolean.
            fieldAndAlas.Add("StandardFloor;标准层号;Int32");      // 标准层层号
            fieldAndAlas.Add("IsAdd;附加层;Int32");                // 是否附加层
            fieldAndAlas.Add("IsWKL;屋面框架梁;Int32");           // 是否WKl
            fieldAndAlas.Add("StartFloor;起始层号;Int32");        // 起始结构层号
            fieldAndAlas.Add("EndFloor;终止层号;Int32");         // 终止结构层号 
            fieldAndAlas.Add("SameCount;相同层数;Int32");         // 相同层数

            // From PaperName on, every column is String except Kzdj, which is Int32. That includes
            // number-like values such as ProtectThick, ConcreteDensity and RebarDensity.
            fieldAndAlas.Add("PaperName;图名;String");        // 图名
            fieldAndAlas.Add("Kzdj;抗震等级;Int32");        // 抗震等级
            fieldAndAlas.Add("ConcreteGrade;混凝土强度等级;String");        // 混凝土强度等级
            fieldAndAlas.Add("ProtectThick;保护层厚;String");        // 保护层厚
            fieldAndAlas.Add("MainRebarGrade;纵筋类别;String");        // 纵筋类别
            fieldAndAlas.Add("HoopRebarGrade;箍筋类别;String");        // 箍筋类别
            fieldAndAlas.Add("ConcreteDensity;混凝土容重;String");        // 混凝土容重
            fieldAndAlas.Add("RebarDensity;钢材容重;String");        // 钢材容重
            // RebarMaterial has the alias 钢筋区分, the same alias that JoinLength gives RebarGrade
            // and the rebar result tables give RebarDivision. The aliases match while the names
            // differ.
            fieldAndAlas.Add("RebarMaterial;钢筋区分;String");        // 钢筋区分                       

            return ComMethod.MakeDataTable(tableName, fieldAndAlas);

        }

        /// <summary>
        /// 梁的数据表
        /// </summary>
        public static DataTable MakeBeamTb()
        {
            // Beam is the widest of the beam layouts, with 41 entries up to BeamStrideLen plus
            // LeftSeat, RightSeat and BeamState, 44 columns in all.
            String tableName = "Beam";

            List<String> fieldAndAlas = new List<string>();
            // Every table that has DefId lists it first, as "DefId;ID;String". The parameter,
            // lookup and General tables have no DefId.
            fieldAndAlas.Add("DefId;ID;String");          // ID  
            // StandardFloor, IsAdd and IsWKL repeat the first three columns of BeamGeneral with
            // the same names, aliases and Int32 type.
            fieldAndAlas.Add("StandardFloor;标准层号;Int32");        // 标准层层号    
            fieldAndAlas.Add("IsAdd;附加层;Int32");                // 是否附加层
            fieldAndAlas.Add("IsWKL;屋面框架梁;Int32");            // 是否WKl
            fieldAndAlas.Add("SerialNo;梁号;String");                // 梁号                    
            fieldAndAlas.Add("ClassType;梁型;String");               // 梁类型
            // Count is Int32, as it is in the beam result tables, which carry the same name and
            // alias.
            fieldAndAlas.Add("Count;同号梁数;Int32");                   // 同号梁数
            fieldAndAlas.Add("StrideNo;跨号;Int32");                // 跨号
            // Span is Double, while BeamStrideLen near the end of the list is Int32. The table
            // therefore has two span columns of different types.
            fieldAndAlas.Add("Span;跨度;Double");                   // 跨度
            fieldAndAlas.Add("Width;梁宽;Double");                // 梁宽
            fieldAndAlas.Add("Height;梁高;Double");               // 梁高 
            fieldAndAlas.Add("HeightLower;高差;Double");                // 高差          
            // CenterPt is String, so a point is stored as one text value rather than as separate
            // numeric coordinates. Radius, StartAngle and EndAngle are Double.
            fieldAndAlas.Add("CenterPt;圆心;String");            // 圆心位置
            fieldAndAlas.Add("Radius;弧梁半径;Double");                // 弧梁半径
            fieldAndAlas.Add("StartAngle;起始边角度;Double");                // 起始边角度
            fieldAndAlas.Add("EndAngle;终止边角度;Double");                // 终止边角度
            // Every rebar description column from UpThroughRebar to LBeamSerialNo is String,
            // except SeatThroughFlag, which is Int32.
            fieldAndAlas.Add("UpThroughRebar;上部通长筋;String");    // 上部通长筋
            fieldAndAlas.Add("SeatThroughRebar;上部纵筋拉通;String");    // 上部纵筋拉通
            fieldAndAlas.Add("SeatThroughFlag;支座负筋拉通;Int32");     // 支座负筋拉通              
            fieldAndAlas.Add("SeatLeftRebar;左支座上部纵筋;String");           // 左支座钢筋
            fieldAndAlas.Add("SeatRightRebar;右支座上部纵筋;String");         // 右支座钢筋
            fieldAndAlas.Add("DownRebar;下部纵筋;String");               // 下部纵筋
            fieldAndAlas.Add("HoopRebar;箍筋;String");                   // 箍筋
            fieldAndAlas.Add("WaistRebar;腰筋;String");                  // 腰筋
            fieldAndAlas.Add("ShelfRebar;架立筋;String");                // 架立筋
            fieldAndAlas.Add("AddSuspendRebar;附加吊筋;String");         // 附加吊筋
            fieldAndAlas.Add("AddHoopRebar;附加箍筋;String");            // 附加箍筋
            fieldAndAlas.Add("LBeamSerialNo;次梁编号;String");           // 次梁编号
            // T1 and T2 carry left-support aliases and T3 and T4 carry right-support aliases; all
            // four are Double. WallLL keeps only T2 and T3, with the same aliases.
            fieldAndAlas.Add("T1;左支座t1;Double");
            fieldAndAlas.Add("T2;左支座t2;Double");
            fieldAndAlas.Add("T3;右支座t3;Double");
            fieldAndAlas.Add("T4;右支座t4;Double");
            fieldAndAlas.Add("LeftSeatWidth;左支座宽;Double");
            fieldAndAlas.Add("RightSeatWidth;右支座宽;Double");
            // IsHang is Int32, like IsAdd and IsWKL, and HangHeight is Double.
            fieldAndAlas.Add("IsHang;悬挑端;Int32");                   // 悬挑端
            fieldAndAlas.Add("HangHeight;悬臂端高;Double");               // 悬臂端高  
            // ConcreteVolume is Double here and in every other layout that has it.
            fieldAndAlas.Add("ConcreteVolume;混凝土体积;Double");                // 混凝土体积
            // StartPoint and EndPoint are String, as they are in BeamStride, BeamSegment,
            // SlabBorder and SlabRebar.
            fieldAndAlas.Add("StartPoint;起点;String");
            fieldAndAlas.Add("EndPoint;终点;String");
            fieldAndAlas.Add("Bulge;凸度;Double");
            // BeamStrideLen has the same name and Int32 type as the span column of BeamStride and
            // BeamSegment, but it uses the alias 跨度L where those tables use 跨度.
            fieldAndAlas.Add("BeamStrideLen;跨度L;Int32");

            // These three entries are identical to the three that close the BeamStride list.
            fieldAndAlas.Add("LeftSeat;左支座;String");
            fieldAndAlas.Add("RightSeat;右支座;String");
            fieldAndAlas.Add("BeamState;梁状态;String");

            return ComMethod.MakeDataTable(tableName, fieldAndAlas);

        }

        /// <summary>
        ///  梁跨数据表
        /// </summary>
        public static DataTable MakeBeamStrideTb()
        {
            String tableName = "BeamStride";

            List<String> fieldAndAlas = new List<string>();
            // From DefId through Bulge this list matches BeamSegment one for one, except that
            // BeamSegment inserts BeamSegmentNum after BeamStrideNum. BeamStride then adds
            // LeftSeat, RightSeat and BeamState.
            fieldAndAlas.Add("DefId;ID;String");
            // Beam rows are keyed by StandardFloor, while these rows use StructFloor.
            fieldAndAlas.Add("StructFloor;结构层号;Int32");        // 结构层号
            fieldAndAlas.Add("FloorStrideNo;层中跨编号;Int32");        // 层中跨编号     
            // Both are Int32. By their aliases they give the total number of spans in the beam and
            // this span's number within it, for example span 2 of 3.
            fieldAndAlas.Add("BeamStrideAmount;梁中跨总数;Int32");                // 梁中跨总数
            fieldAndAlas.Add("BeamStrideNum;梁中跨编号;Int32");            // 梁中跨编号               
            fieldAndAlas.Add("BeamStrideLen;跨度;Int32");            // 跨度
            // B and H use their one-letter names as aliases too, and both are Double.
            fieldAndAlas.Add("B;B;Double");
            fieldAndAlas.Add("H;H;Double");
            fieldAndAlas.Add("StartPoint;起点;String");
            fieldAndAlas.Add("EndPoint;终点;String");
            fieldAndAlas.Add("Bulge;凸度;Double");

            fieldAndAlas.Add("LeftSeat;左支座;String");
            fieldAndAlas.Add("RightSeat;右支座;String");
            fieldAndAlas.Add("BeamState;梁状态;String");

            return ComMethod.MakeDataTable(tableName, fieldAndAlas);

        }

        /// <summary>
        ///  梁段数据表
        /// </summary>
        public static DataTable MakeBeamSegmentTb()
        {
            String tableName = "BeamSegment";

            List<String> fieldAndAlas = new List<string>();
            fieldAndAlas.Add("DefId;ID;String");
            fieldAndAlas.Add("StructFloor;结构层号;Int32");        // 结构层号
            fieldAndAlas.Add("FloorStrideNo;层中跨编号;Int32");        // 层中跨编号     
            fieldAndAlas.Add("BeamStrideAmount;梁中跨总数;Int32");                // 梁中跨总数
            fieldAndAlas.Add("BeamStrideNum;梁中跨编号;Int32");            // 梁中跨编号      
            // BeamSegmentNum is the only column that BeamSegment has and BeamStride lacks.
            fieldAndAlas.Add("BeamSegmentNum;跨中段号;Int32");            // 跨中段号  
            fieldAndAlas.Add("BeamStrideLen;跨度;Int32");            // 跨度
            fieldAndAlas.Add("B;B;Double");
            fieldAndAlas.Add("H;H;Double");
            fieldAndAlas.Add("StartPoint;起点;String");
            fieldAndAlas.Add("EndPoint;终点;String");
            // The list ends at Bulge, with no LeftSeat, RightSeat or BeamState columns.
            fieldAndAlas.Add("Bulge;凸度;Double");

            return ComMethod.MakeDataTable(tableName, fieldAndAlas);

        }

        /// <summary>
        /// 梁钢筋汇总信息
        /// </summary>
        public static DataTable MakeBeamProjectTb()
        {
            String tableName = "BeamProject";

            List<String> fieldAndAlas = new List<string>();
            // The list has 23 entries: five that identify the beam (DefId, StandardFloor, IsAdd,
            // SerialNo, Count) and eighteen that describe one rebar. BeamSeatRebar and
            // BeamStrideRebar list exactly the same 23 strings, so a change meant for all three
            // must be made in each method.
            fieldAndAlas.Add("DefId;ID;String");          // ID  
            fieldAndAlas.Add("StandardFloor;标准层号;Int32");        // 标准层层号    
            fieldAndAlas.Add("IsAdd;附加层;Int32");                // 是否附加层                                                               
            fieldAndAlas.Add("SerialNo;梁号;String");              // 梁号     
            fieldAndAlas.Add("Count;同号梁数;Int32");               // 同号梁数

            // RebarOrder is Int32, so rebars are numbered with whole numbers.
            fieldAndAlas.Add("RebarOrder;钢筋编号;Int32");      // 钢筋编号
            fieldAndAlas.Add("RebarGrade;钢筋级别;String");     // 钢筋级别
            fieldAndAlas.Add("RebarDia;钢筋直径;Double");            // 钢筋直径 
            // CountImage is the only column of type Byte[] in the class, and every rebar result
            // table carries it.
            fieldAndAlas.Add("CountImage;计算简图;Byte[]");        // 计算简图                  
            fieldAndAlas.Add("RebarCount;钢筋根数;Int32");        // 钢筋根数 
            // PerLength, HorizontalLength, LeftVertical, RightVertical, TotalLength and
            // TotalWeight are all Double.
            fieldAndAlas.Add("PerLength;每根长度;Double");            // 每根长度     
            fieldAndAlas.Add("HorizontalLength;水平长度;Double");         // 水平长度  
            fieldAndAlas.Add("LeftVertical;左竖直锚固长度;Double");            // 左竖直锚固长度                    
            fieldAndAlas.Add("RightVertical;右竖直锚固长度;Double");      // 右竖直锚固长度     
            fieldAndAlas.Add("TotalLength;合计长度;Double");     // 合计长度                    
            fieldAndAlas.Add("TotalWeight;合计重量;Double");            // 合计重量                              
            // RebarDivision, Remark and RebarShape are String. TieinLen is Double and TieinCount
            // is Int32.
            fieldAndAlas.Add("RebarDivision;钢筋区分;String");           // 钢筋区分  
            fieldAndAlas.Add("Remark;注记;String");                // 注记               
            fieldAndAlas.Add("RebarShape;钢筋形状;String");        // 钢筋形状   
            fieldAndAlas.Add("SubtractLen;差值;Double");           // 差值 
            fieldAndAlas.Add("TieinLen;接头长度;Double");        // 接头长度   
            fieldAndAlas.Add("TieinCount;接头个数;Int32");        // 接头个数
            // RebarType closes this list and the WallProject list. ColumnProject adds UpAZNo after
            // it, and SlabProject adds RefRebarId.
            fieldAndAlas.Add("RebarType;钢筋分类;String");        // 钢筋分类

            return ComMethod.MakeDataTable(tableName, fieldAndAlas);
        }

        /// <summary>
        /// 梁支座钢筋
        /// </summary>
        public static DataTable MakeBeamSeatRebarTb()
        {
            String tableName = "BeamSeatRebar";

            List<String> fieldAndAlas = new List<string>();
            // These 23 strings are the same as those in MakeBeamProjectTb, so only the table name
            // BeamSeatRebar sets this layout apart.
            fieldAndAlas.Add("DefId;ID;String");          // ID  
            fieldAndAlas.Add("StandardFloor;标准层号;Int32");        // 标准层层号    
            fieldAndAlas.Add("IsAdd;附加层;Int32");                // 是否附加层                                                               
            fieldAndAlas.Add("SerialNo;梁号;String");              // 梁号     
            fieldAndAlas.Add("Count;同号梁数;Int32");               // 同号梁数

            fieldAndAlas.Add("RebarOrder;钢筋编号;Int32");      // 钢筋编号
            fieldAndAlas.Add("RebarGrade;钢筋级别;String");     // 钢筋级别
            fieldAndAlas.Add("RebarDia;钢筋直径;Double");            // 钢筋直径 
            fieldAndAlas.Add("CountImage;计算简图;Byte[]");        // 计算简图                  
            fieldAndAlas.Add("RebarCount;钢筋根数;Int32");        // 钢筋根数 
            fieldAndAlas.Add("PerLength;每根长度;Double");            // 每根长度     
            fieldAndAlas.Add("HorizontalLength;水平长度;Double");         // 水平长度  
            fieldAndAlas.Add("LeftVertical;左竖直锚固长度;Double");            // 左竖直锚固长度                    
            fieldAndAlas.Add("RightVertical;右竖直锚固长度;Double");      // 右竖直锚固长度     
            fieldAndAlas.Add("TotalLength;合计长度;Double");     // 合计长度                    
            fieldAndAlas.Add("TotalWeight;合计重量;Double");            // 合计重量                              
            fieldAndAlas.Add("RebarDivision;钢筋区分;String");           // 钢筋区分  
            fieldAndAlas.Add("Remark;注记;String");                // 注记               
            fieldAndAlas.Add("RebarShape;钢筋形状;String");        // 钢筋形状   
            fieldAndAlas.Add("SubtractLen;差值;Double");           // 差值 
            fieldAndAlas.Add("TieinLen;接头长度;Double");        // 接头长度   
            fieldAndAlas.Add("TieinCount;接头个数;Int32");        // 接头个数
            fieldAndAlas.Add("RebarType;钢筋分类;String");        // 钢筋分类

            return ComMethod.MakeDataTable(tableName, fieldAndAlas);

        }

        /// <summary>
        /// 梁跨中钢筋
        /// </summary>
        public static DataTable MakeBeamStrideRebarTb()
        {
            String tableName = "BeamStrideRebar";

            List<String> fieldAndAlas = new List<string>();
            // These are the same 23 strings again, under the table name BeamStrideRebar.
            fieldAndAlas.Add("DefId;ID;String");          // ID  
            fieldAndAlas.Add("StandardFloor;标准层号;Int32");        // 标准层层号    
            fieldAndAlas.Add("IsAdd;附加层;Int32");                // 是否附加层                                                               
            fieldAndAlas.Add("SerialNo;梁号;String");              // 梁号     
            fieldAndAlas.Add("Count;同号梁数;Int32");               // 同号梁数

            fieldAndAlas.Add("RebarOrder;钢筋编号;Int32");      // 钢筋编号
            fieldAndAlas.Add("RebarGrade;钢筋级别;String");     // 钢筋级别
            fieldAndAlas.Add("RebarDia;钢筋直径;Double");            // 钢筋直径 
            fieldAndAlas.Add("CountImage;计算简图;Byte[]");        // 计算简图                  
            fieldAndAlas.Add("RebarCount;钢筋根数;Int32");        // 钢筋根数 
            fieldAndAlas.Add("PerLength;每根长度;Double");            // 每根长度     
            fieldAndAlas.Add("HorizontalLength;水平长度;Double");         // 水平长度  
            fieldAndAlas.Add("LeftVertical;左竖直锚固长度;Double");            // 左竖直锚固长度                    
            fieldAndAlas.Add("RightVertical;右竖直锚固长度;Double");      // 右竖直锚固长度     
            fieldAndAlas.Add("TotalLength;合计长度;Double");     // 合计长度                    
            fieldAndAlas.Add("TotalWeight;合计重量;Double");            // 合计重量                              
            fieldAndAlas.Add("RebarDivision;钢筋区分;String");           // 钢筋区分  
            fieldAndAlas.Add("Remark;注记;String");                // 注记               
            fieldAndAlas.Add("RebarShape;钢筋形状;String");        // 钢筋形状   
            fieldAndAlas.Add("SubtractLen;差值;Double");           // 差值 
            fieldAndAlas.Add("TieinLen;接头长度;Double");        // 接头长度   
            fieldAndAlas.Add("TieinCount;接头个数;Int32");        // 接头个数
            fieldAndAlas.Add("RebarType;钢筋分类;String");        // 钢筋分类

            return ComMethod.MakeDataTable(tableName, fieldAndAlas);
        }

        /// <summary>
        /// 柱的总体信息数据表
        /// </summary>
        public static DataTable MakeColumnGeneralTb()
        {
            String tableName = "ColumnGeneral";

            List<String> fieldAndAlas = new List<string>();
            // StandardFloor and StructFloor are Int32. FloorType, Elevation and FloorHigh are
            // String, so elevation and storey height are kept as text.
            fieldAndAlas.Add("StandardFloor;标准层号;Int32");        // 标准层层号    
            fieldAndAlas.Add("StructFloor;结构层号;Int32");        // 结构层号
            fieldAndAlas.Add("FloorType;层位区分;String");                // 层位区分
            fieldAndAlas.Add("Elevation;标高;String");                // 标高
            fieldAndAlas.Add("FloorHigh;层高;String");                 // 层高

            // From PaperName to RebarMaterial, these nine entries match the last nine entries of
            // BeamGeneral exactly.
            fieldAndAlas.Add("PaperName;图名;String");             // 图名
            fieldAndAlas.Add("Kzdj;抗震等级;Int32");               // 抗震等级
            fieldAndAlas.Add("ConcreteGrade;混凝土强度等级;String");  // 混凝土强度等级
            fieldAndAlas.Add("ProtectThick;保护层厚;String");         // 保护层厚
            fieldAndAlas.Add("MainRebarGrade;纵筋类别;String");        // 纵筋类别
            fieldAndAlas.Add("HoopRebarGrade;箍筋类别;String");        // 箍筋类别
            fieldAndAlas.Add("ConcreteDensity;混凝土容重;String");        // 混凝土容重
            fieldAndAlas.Add("RebarDensity;钢材容重;String");           // 钢材容重
            fieldAndAlas.Add("RebarMaterial;钢筋区分;String");          // 钢筋区分
                        
           
            return ComMethod.MakeDataTable(tableName, fieldAndAlas);

        }


        /// <summary>
        /// 柱构件数据表
        /// </summary>
        public static DataTable MakeColumnTb()
        {
            String tableName = "Column";

            List<String> fieldAndAlas = new List<string>();
            // Column rows use StructFloor, not StandardFloor.
            fieldAndAlas.Add("DefId;ID;String");          // ID  
            fieldAndAlas.Add("StructFloor;结构层号;Int32");        // 结构层号
            fieldAndAlas.Add("SerialNo;柱号;String");                // 柱号
            fieldAndAlas.Add("ClassType;柱类型;String");               // 柱类型            
            // SectType is Int32. FloorHigh and Elevation are String here, while B, H, ColumnHigh
            // and ClearHigh are Double.
            fieldAndAlas.Add("SectType;截面;Int32");                // 截面   
            fieldAndAlas.Add("FloorHigh;层高;String");                // 层高
            fieldAndAlas.Add("Elevation;标高;String");                  // 标高
            fieldAndAlas.Add("B;柱宽b;Double");                  // 柱宽b
            fieldAndAlas.Add("H;柱高h;Double");                 // 柱高h
            fieldAndAlas.Add("ColumnHigh;柱子高;Double");                // 柱子高
            fieldAndAlas.Add("ClearHigh;柱子净高;Double");                // 柱子净高          

            // PositionType is a String column. CornerCount, MiddleCount and SideCount further down
            // are separate Int32 counts.
            fieldAndAlas.Add("PositionType;柱位区分;String");                    // 柱位区分    角柱、中柱、边柱
            fieldAndAlas.Add("IsTopCol;顶层柱;Int32");               // 顶层柱
            fieldAndAlas.Add("SpecialCol;特殊柱区分;String");            // 特殊柱区分
            fieldAndAlas.Add("Count;同号柱数;Int32");                 // 同号柱数
            fieldAndAlas.Add("MainRebar;纵筋;String");                // 纵筋
            // ConerRebar keeps the spelling shown here, and WallAZ uses the same spelling, so both
            // tables have a column with this exact name.
            fieldAndAlas.Add("ConerRebar;角筋;String");             // 角筋
            fieldAndAlas.Add("BRebar;b边纵筋;String");           // b边纵筋
            fieldAndAlas.Add("HRebar;h边纵筋;String");             // h边纵筋             
            fieldAndAlas.Add("HoopSection;箍筋类型;String");             // 箍筋类型
            fieldAndAlas.Add("HoopRebar;箍筋;String");             // 箍筋
            fieldAndAlas.Add("ConcreteVolume;混凝土体积;Double");             // 混凝土体积          
            fieldAndAlas.Add("ConcreteVolume2;混凝土总体积;Double");             // 混凝土总体积   
            // PerFloorId is Int32.
            fieldAndAlas.Add("PerFloorId;竖向编号;Int32");      // 竖向编号
            // ExtMaxPoint, ExtMinPoint, UpPoint, DownPoint and LayerBase are String, and each
            // holds a point as one text value.
            fieldAndAlas.Add("ExtMaxPoint;范围最大点;String");             // 范围最大点
            fieldAndAlas.Add("ExtMinPoint;范围最小点;String");             // 范围最小点
            fieldAndAlas.Add("UpPoint;上节点柱子节点;String");             // 上节点柱子节点
            fieldAndAlas.Add("DownPoint;下节点柱子节点;String");             // 下节点柱子节点
            fieldAndAlas.Add("LayerBase;楼层基点;String");             // 楼层基点
            // UpAZNo is String, and it also closes the ColumnProject layout with the same name,
            // alias and type.
            fieldAndAlas.Add("UpAZNo;上层暗柱;String");             // 上层暗柱
            // The eight Cut and Change columns use their names as aliases, come in B1, H1, B2, H2
            // order, and are all Double.
            fieldAndAlas.Add("CutB1;CutB1;Double");
            fieldAndAlas.Add("CutH1;CutH1;Double");
            fieldAndAlas.Add("CutB2;CutB2;Double");
            fieldAndAlas.Add("CutH2;CutH2;Double");
            fieldAndAlas.Add("ChangeB1;ChangeB1;Double");
            fieldAndAlas.Add("ChangeH1;ChangeH1;Double");
            fieldAndAlas.Add("ChangeB2;ChangeB2;Double");
            fieldAndAlas.Add("ChangeH2;ChangeH2;Double");
            fieldAndAlas.Add("CornerCount;角柱个数;Int32");        // 角柱个数
            fieldAndAlas.Add("MiddleCount;中柱个数;Int32");        // 中柱个数
            fieldAndAlas.Add("SideCount;边柱个数;Int32");        // 边柱个数
            // DataOrder is Int32 here and in WallJLQMember, WallAZ, WallQ, WallLL, Slab and
            // SlabBorder.
            fieldAndAlas.Add("DataOrder;排序;Int32");        // 排序
            
            return ComMethod.MakeDataTable(tableName, fieldAndAlas);

        }


        /// <summary>
        /// 柱工程量表
        /// </summary>
        public static DataTable MakeColumnProjectTb()
        {
            String tableName = "ColumnProject";

            List<String> fieldAndAlas = new List<string>();
            // The list has 27 entries. It takes BeamProject's rebar columns, replaces
            // StandardFloor and IsAdd with StructFloor, and adds ClearHigh, PositionType,
            // TotalLength2, TotalWeight2 and UpAZNo.
            fieldAndAlas.Add("DefId;ID;String");          // ID  
            fieldAndAlas.Add("StructFloor;结构层号;Int32");        // 结构层号            
            fieldAndAlas.Add("SerialNo;柱号;String");              // 柱号     
            fieldAndAlas.Add("Count;同号柱数;Int32");               // 同号柱数  
            fieldAndAlas.Add("ClearHigh;柱子净高;Double");                // 柱子净高          

            fieldAndAlas.Add("PositionType;柱位区分;String");               // 柱位区分
            fieldAndAlas.Add("RebarOrder;钢筋编号;Int32");      // 钢筋编号
            fieldAndAlas.Add("RebarGrade;钢筋级别;String");     // 钢筋级别
            fieldAndAlas.Add("RebarDia;钢筋直径;Double");            // 钢筋直径 
            fieldAndAlas.Add("CountImage;计算简图;Byte[]");        // 计算简图                  
            fieldAndAlas.Add("RebarCount;钢筋根数;Int32");        // 钢筋根数 
            fieldAndAlas.Add("PerLength;每根长度;Double");            // 每根长度     
            fieldAndAlas.Add("HorizontalLength;水平长度;Double");         // 水平长度  
            fieldAndAlas.Add("LeftVertical;左竖直锚固长度;Double");            // 左竖直锚固长度                    
            fieldAndAlas.Add("RightVertical;右竖直锚固长度;Double");      // 右竖直锚固长度     
            fieldAndAlas.Add("TotalLength;合计长度;Double");           // 合计长度    
            // TotalLength2 and TotalWeight2 sit right after TotalLength and TotalWeight, and all
            // four are Double.
            fieldAndAlas.Add("TotalLength2;合计总长度;Double");           // 合计总长度         
            fieldAndAlas.Add("TotalWeight;合计重量;Double");           // 合计重量      
            fieldAndAlas.Add("TotalWeight2;合计总重量;Double");           // 合计总重量                   
            fieldAndAlas.Add("RebarDivision;钢筋区分;String");     // 钢筋区分     
            fieldAndAlas.Add("Remark;注记;String");                // 注记               
            fieldAndAlas.Add("RebarShape;钢筋形状;String");        // 钢筋形状   
            fieldAndAlas.Add("SubtractLen;差值;Double");           // 差值 
            fieldAndAlas.Add("TieinLen;接头长度;Double");        // 接头长度   
            fieldAndAlas.Add("TieinCount;接头个数;Int32");        // 接头个数
            fieldAndAlas.Add("RebarType;钢筋分类;String");        // 钢筋分类
            fieldAndAlas.Add("UpAZNo;上层暗柱;String");             // 上层暗柱

            return ComMethod.MakeDataTable(tableName, fieldAndAlas);
        }

        /// <summary>
        /// 剪力墙的总体信息表
        /// </summary>
        public static DataTable MakeWallGeneralTb()
        {
            String tableName = "WallGeneral";

            List<String> fieldAndAlas = new List<string>();
            fieldAndAlas.Add("StandardFloor;标准层号;Int32");        // 标准层层号   
            fieldAndAlas.Add("StructFloor;结构层号;Int32");        // 结构层号
            fieldAndAlas.Add("FloorType;层位区分;String");                // 层位区分
            // SlabThick is the only Double column in any of the General layouts; FloorType,
            // Elevation and FloorHigh are String.
            fieldAndAlas.Add("SlabThick;楼板厚度;Double");                // 楼板厚度
            fieldAndAlas.Add("Elevation;标高;String");                // 标高
            fieldAndAlas.Add("FloorHigh;层高;String");                 // 层高

            fieldAndAlas.Add("PaperName;图名;String");             // 图名
            fieldAndAlas.Add("Kzdj;抗震等级;Int32");               // 抗震等级
            // WallGeneral has no ConcreteGrade, ProtectThick, MainRebarGrade or HoopRebarGrade
            // columns. Those four appear in WallAZ, WallQ and WallLL instead.
            fieldAndAlas.Add("ClassType;边缘构件区分;String");  // 边缘构件        
            
            fieldAndAlas.Add("ConcreteDensity;混凝土容重;String");        // 混凝土容重
            fieldAndAlas.Add("RebarDensity;钢材容重;String");           // 钢材容重
            fieldAndAlas.Add("RebarMaterial;钢筋区分;String");          // 钢筋区分          
            
            // LayerBase is String here, as it is in Column, WallAZ and Slab.
            fieldAndAlas.Add("LayerBase;楼层基点;String");        //楼层基点
                         
            return ComMethod.MakeDataTable(tableName, fieldAndAlas);

        }


        /// <summary>
        /// 剪力墙墙身表
        /// </summary>
        public static DataTable MakeWallJLQTb()
        {
            String tableName = "WallJLQ";

            List<String> fieldAndAlas = new List<string>();
            fieldAndAlas.Add("DefId;ID;String");          // ID  
            fieldAndAlas.Add("StructFloor;结构层号;Int32");        // 结构层号
            fieldAndAlas.Add("SerialNo;编号;String");      // 墙身编号      
            // Order is Int32. WallJLQ, WallAZ, WallAZLimb, WallAZEnd, WallQ and WallLL all pair
            // SerialNo with an Order column.
            fieldAndAlas.Add("Order;序号;Int32");      // 序号       
            // Shape is String, so the shape is held as text.
            fieldAndAlas.Add("Shape;形状;String"); // 形状：L、T、+、一字形
            // Construct is String and has no comment of its own; its alias reads as the makeup of
            // the wall segments.
            fieldAndAlas.Add("Construct;墙段组成;String");
            fieldAndAlas.Add("WallHigh;墙高;Double");        // 墙高
            fieldAndAlas.Add("WallLen;墙段长;Double");      // 墙长
            // TopWall is Int32, as it is in WallQ.
            fieldAndAlas.Add("TopWall;顶层墙;Int32");    // 顶层墙
            fieldAndAlas.Add("LCornerLink;L转角柱锚固方式;String");    // L转角柱锚固方式
            fieldAndAlas.Add("ConcreteVolume;墙身混凝土;Double");    // 墙身混凝土

            return ComMethod.MakeDataTable(tableName, fieldAndAlas);
        }

        /// <summary>
        /// 剪力墙墙身和墙段的拼接关系表
        /// </summary>
        public static DataTable MakeWallJLQMemberTb()
        {
            String tableName = "WallJLQMember";

            List<String> fieldAndAlas = new List<string>();
            fieldAndAlas.Add("DefId;ID;String");          // ID  
            fieldAndAlas.Add("StructFloor;结构层号;Int32");        // 结构层号 
            fieldAndAlas.Add("SerialNo;编号;String");      // 墙身编号 
            // DataOrder and LinkOrder are both Int32 ordering columns.
            fieldAndAlas.Add("DataOrder;排序;Int32");
            // LinkType is Int32, the same type as StartLinkType and EndLinkType in WallAZLimb and
            // LinkType in WallAZEnd.
            fieldAndAlas.Add("LinkType;类型;Int32");
            // SerialNo and LinkNo both carry the alias 编号, so within this table only the first
            // part of each entry tells them apart.
            fieldAndAlas.Add("LinkNo;编号;String");             // 编号    
            fieldAndAlas.Add("LinkOrder;序号;Int32");      // 序号      
            // LinkLimb is Int32 and LinkLength is Double.
            fieldAndAlas.Add("LinkLimb;墙肢号;Int32");      // 墙肢号                
            fieldAndAlas.Add("LinkLength;长度;Double");      // 长度    

            return ComMethod.MakeDataTable(tableName, fieldAndAlas);
        }

        /// <summary>
        /// 剪力墙柱列表
        /// </summary>
        public static DataTable MakeWallAZTb()
        {
            String tableName = "WallAZ";

            List<String> fieldAndAlas = new List<string>();
            fieldAndAlas.Add("DefId;ID;String");          // ID  
            fieldAndAlas.Add("StructFloor;结构层号;Int32");        // 结构层号
            fieldAndAlas.Add("SerialNo;编号;String");      // 编号
            fieldAndAlas.Add("Order;序号;Int32");      // 序号
            // ComponentType is String, while EnumType below it is Int32.
            fieldAndAlas.Add("ComponentType;构件区分;String");      // 构件区分         
            fieldAndAlas.Add("FloorHigh;层高;Double");      // 层高      
            fieldAndAlas.Add("EnumType;柱子类型;Int32");      // 柱子类型  
            // WallLimbCount is Int32. The limb rows themselves are laid out by MakeWallAZLimbTb,
            // where LimbNo numbers each limb.
            fieldAndAlas.Add("WallLimbCount;墙肢数;Int32");      // 墙肢数   
            fieldAndAlas.Add("WallMainRebar;墙肢纵筋;String");      // 墙肢纵筋  
            fieldAndAlas.Add("WallHoopRebar;墙肢箍筋;String");      // 墙肢箍筋            
            // B, H, ConerRebar, BRebar, HRebar, HoopRebar, HoopSection, PositionType, IsTopCol and
            // SpecialCol have the same names and types as in the Column layout, though several
            // aliases differ.
            fieldAndAlas.Add("B;框柱宽b;Double");      // B          
            fieldAndAlas.Add("H;框柱高h;Double");      // H
            fieldAndAlas.Add("ConerRebar;框柱角筋;String");      // ConerRebar
            fieldAndAlas.Add("BRebar;b边纵筋;String");      // b边纵筋  
            fieldAndAlas.Add("HRebar;h边纵筋;String");      // h边纵筋  
            fieldAndAlas.Add("HoopRebar;框柱箍筋;String");      // 框柱箍筋   
            fieldAndAlas.Add("HoopSection;箍筋类型;String");      // HoopSection
            fieldAndAlas.Add("PositionType;柱位区分;String");      // 柱位区分        
            fieldAndAlas.Add("IsTopCol;顶层柱;Int32");      // IsTopCol
            fieldAndAlas.Add("SpecialCol;特殊柱区分;String");      // 特殊柱区分           
            // SetionArea keeps the spelling shown here and is Double.
            fieldAndAlas.Add("SetionArea;截面面积;Double");      // 截面面积
            fieldAndAlas.Add("ConcreteVolume;混凝土体积;Double");      // 墙柱混凝土量
            fieldAndAlas.Add("LayerBase;楼层基点;String");      // 楼层基点

            // These four String entries match four entries in WallQ and WallLL string for string.
            fieldAndAlas.Add("MainRebarGrade;纵筋类别;String");      // 纵筋类别       
            fieldAndAlas.Add("HoopRebarGrade;箍筋类别;String");      // 箍筋类别     
            fieldAndAlas.Add("ProtectThick;保护层厚;String");      // 保护层厚  
            fieldAndAlas.Add("ConcreteGrade;混凝土强度等级;String");      // 混凝土强度等级   
            fieldAndAlas.Add("DataOrder;排序;Int32");      // 排序 

            return ComMethod.MakeDataTable(tableName, fieldAndAlas);
        }

        /// <summary>
        /// 剪力墙柱肢列表
        /// </summary>
        public static DataTable MakeWallAZLimbTb()
        {
            String tableName = "WallAZLimb";

            List<String> fieldAndAlas = new List<string>();
            fieldAndAlas.Add("DefId;ID;String");          // ID  
            fieldAndAlas.Add("StructFloor;结构层号;Int32");        // 结构层号 
            fieldAndAlas.Add("SerialNo;编号;String");      // 编号
            fieldAndAlas.Add("Order;序号;Int32");      // 序号    
            fieldAndAlas.Add("LimbNo;墙肢号;Int32");      // 墙肢号  
            // IsValid is Int32.
            fieldAndAlas.Add("IsValid;有效;Int32");      // 是否有效   
            // The limb is described by three lines (top, bottom and middle). Each line has String
            // start and end points, a Double bulge and a Double length, which makes twelve
            // entries.
            fieldAndAlas.Add("TopStart;上边线起点;String");      // 起点
            fieldAndAlas.Add("TopEnd;上边线终点;String");      // 终点
            fieldAndAlas.Add("TopBulge;上边线凸度;Double");      // 凸度     
            fieldAndAlas.Add("TopLineLen;上边线长度;Double");      // 上边线长度      
            fieldAndAlas.Add("BottomStart;下边线起点;String");      // 起点
            fieldAndAlas.Add("BottomEnd;下边线终点;String");      // 终点
            fieldAndAlas.Add("BottomBulge;下边线凸度;Double");      // 凸度     
            fieldAndAlas.Add("BottomLineLen;下边线长度;Double");      // 下边线长度      
            fieldAndAlas.Add("MidStart;中线起点;String");      // 起点
            fieldAndAlas.Add("MidEnd;中线终点;String");      // 终点
            fieldAndAlas.Add("MidBulge;中线凸度;Double");      // 凸度     
            fieldAndAlas.Add("MidLineLen;中线长度;Double");      // 中线长度  
            fieldAndAlas.Add("WallThick;墙肢宽度;Double");      // 墙肢宽度 
            // Lc uses its own name as its alias and is Double, like WallThick before it.
            fieldAndAlas.Add("Lc;Lc;Double");

            // Each end of the limb takes three columns: an Int32 type, a String number and an
            // Int32 order. These match the types of LinkType, LinkNo and LinkOrder in
            // WallJLQMember and WallAZEnd.
            fieldAndAlas.Add("StartLinkType;起点链接类型;Int32");      // 墙肢连接类型
            fieldAndAlas.Add("StartLinkNo;起点链接编号;String");      // 墙段起点编号    
            fieldAndAlas.Add("StartLinkOrder;起点链接序号;Int32");      // 墙段起点顺序
            fieldAndAlas.Add("EndLinkType;终点链接类型;Int32");      // 墙肢连接类型
            fieldAndAlas.Add("EndLinkNo;终点链接编号;String");      // 墙段终点编号    
            fieldAndAlas.Add("EndLinkOrder;终点链接序号;Int32");      // 墙段终点顺序            

            // IntersectPtTop and IntersectPtBottom share one alias, so only their names
            // distinguish them. Both are String.
            fieldAndAlas.Add("IntersectPtTop;与墙肢边线垂直相交;String");      // 中心线与墙边线垂直相交的点
            fieldAndAlas.Add("IntersectPtBottom;与墙肢边线垂直相交;String");      // 中心线与墙边线垂直相交的点
            // IsJoinArea is Int32.
            fieldAndAlas.Add("IsJoinArea;搭接区域;Int32");      // 搭接区域

            return ComMethod.MakeDataTable(tableName, fieldAndAlas);
        }

        /// <summary>
        /// 剪力墙柱构件墙肢对齐线
        /// </summary>
        public static DataTable MakeWallAZEndTb()
        {
            String tableName = "WallAZEnd";

            List<String> fieldAndAlas = new List<string>();
            fieldAndAlas.Add("DefId;ID;String");          // ID  
            fieldAndAlas.Add("StructFloor;结构层号;Int32");        // 结构层号
            fieldAndAlas.Add("SerialNo;编号;String");      // 编号
            fieldAndAlas.Add("Order;序号;Int32");      // 序号
            // CountNo and SideNo are Int32 numbering columns placed after SerialNo and Order.
            fieldAndAlas.Add("CountNo;个数序号;Int32");      // 个数序号   
            fieldAndAlas.Add("SideNo;边序号;Int32");      // 边序号   
            // This table uses the names Start and End where the beam and slab tables use
            // StartPoint and EndPoint. Start and End are String and Bulge is Double.
            fieldAndAlas.Add("Start;起点;String");      // 起点
            fieldAndAlas.Add("End;终点;String");      // 终点
            fieldAndAlas.Add("Bulge;凸度;Double");      // 凸度  
            // IntersectPt is String. Its comment is the same one that IntersectPtTop and
            // IntersectPtBottom carry in WallAZLimb.
            fieldAndAlas.Add("IntersectPt;相交点;String");      // 中心线与墙边线垂直相交的点
            fieldAndAlas.Add("LinkType;链接类型;Int32");      // 墙肢连接类型
            fieldAndAlas.Add("LinkNo;链接编号;String");      // 链接编号    
            fieldAndAlas.Add("LinkOrder;链接序号;Int32");      // 链接序号         


            return ComMethod.MakeDataTable(tableName, fieldAndAlas);
        }



        /// <summary>
        /// 剪力墙墙表
        /// </summary>
        public static DataTable MakeWallQTb()
        {
            String tableName = "WallQ";

            List<String> fieldAndAlas = new List<string>();
            fieldAndAlas.Add("DefId;ID;String");          // ID  
            fieldAndAlas.Add("StructFloor;结构层号;Int32");        // 结构层号
            fieldAndAlas.Add("SerialNo;编号;String");      // 编号
            fieldAndAlas.Add("Order;序号;Int32");      // 序号
            fieldAndAlas.Add("FloorHigh;层高;Double");      // 层高
            // WallThick and WallQLen are Double.
            fieldAndAlas.Add("WallThick;墙厚;Double");      // 墙厚      
            fieldAndAlas.Add("WallQLen;墙长;Double");      // 墙长
            // HorRebar, VerRebar and DrawRebar are String.
            fieldAndAlas.Add("HorRebar;水平分布筋;String");      // 水平分布筋
            fieldAndAlas.Add("VerRebar;垂直分布筋;String");      // 垂直分布筋
            fieldAndAlas.Add("DrawRebar;拉筋;String");      // 拉筋
            // Elev1 and Elev2 are Double here, while the Elevation column of the General and
            // Column tables is String.
            fieldAndAlas.Add("Elev1;底部标高;Double");      // 底部标高
            fieldAndAlas.Add("Elev2;顶部标高;Double");      // 顶部标高
            // BaseStart and BaseEnd are String points. StartAZ and EndAZ follow each of them, and
            // BaseBulge comes after the end group.
            fieldAndAlas.Add("BaseStart;起点;String");      // 起点
            fieldAndAlas.Add("StartAZ;起点暗柱;String");      // 起点暗柱
            fieldAndAlas.Add("StartAZOrder;起点暗柱;Int");      // 起点暗柱     
            fieldAndAlas.Add("StartAZLimb;起点墙肢;Int32");      // 起点墙肢
            fieldAndAlas.Add("BaseEnd;终点;String");      // 终点      
            fieldAndAlas.Add("EndAZ;终点暗柱;String");      // 终点暗柱  
            fieldAndAlas.Add("EndAZOrder;终点暗柱;String");      // 终点暗柱   
            fieldAndAlas.Add("EndAZLimb;终点墙肢;Int32");      // 终点墙肢
            fieldAndAlas.Add("BaseBulge;凸度;Double");      // 凸度
            fieldAndAlas.Add("TopWall;顶层墙;Int32");      // 顶层墙                     
            // SpecialWall is String.
            fieldAndAlas.Add("SpecialWall;特殊墙;String");      // 特殊墙
            fieldAndAlas.Add("MainRebarGrade;纵筋类别;String");      // 纵筋类别       
            fieldAndAlas.Add("HoopRebarGrade;箍筋类别;String");      // 箍筋类别     
            fieldAndAlas.Add("ProtectThick;保护层厚;String");      // 保护层厚  
            fieldAndAlas.Add("ConcreteGrade;混凝土强度等级;String");      // 混凝土强度等级   
            fieldAndAlas.Add("ConcreteVolume;混凝土体积;Double");      // 混凝土体积   
            // UpWallLL is String and UpWallThick is Double.
            fieldAndAlas.Add("UpWallLL;上层连梁;String");      // 上层连梁   
            fieldAndAlas.Add("UpWallThick;上层墙厚;Double");      // 上层墙厚 
            fieldAndAlas.Add("DataOrder;排序;Int32");      // 排序 



            return ComMethod.MakeDataTable(tableName, fieldAndAlas);
        }


        /// <summary>
        /// 剪力墙连梁表
        /// </summary>
        public static DataTable MakeWallLLTb()
        {
            String tableName = "WallLL";

            List<String> fieldAndAlas = new List<string>();
            fieldAndAlas.Add("DefId;ID;String");          // ID  
            fieldAndAlas.Add("StructFloor;结构层号;Int32");        // 结构层号
            fieldAndAlas.Add("SerialNo;梁号;String");      // 梁号
            fieldAndAlas.Add("Order;序号;Int32");      // 序号        
            fieldAndAlas.Add("FloorHigh;层高;Double");      // 层高 
            fieldAndAlas.Add("Width;梁宽;Double");      // 梁宽           
            fieldAndAlas.Add("Height;梁高;Double");      // 梁高 
            // OpeningWidth, OpeningHeight and HeightLower are Double. Beam and Slab also have a
            // Double HeightLower column, but there it carries the alias 高差.
            fieldAndAlas.Add("OpeningWidth;门窗洞宽;Double");      // 门窗洞宽
            fieldAndAlas.Add("OpeningHeight;门窗洞高;Double");      // 门窗洞高
            fieldAndAlas.Add("HeightLower;门窗底高;Double");      // 门窗底高
            
            // From the Beam rebar columns, only UpThroughRebar, DownRebar and HoopRebar appear
            // here, each with the same alias and String type.
            fieldAndAlas.Add("UpThroughRebar;上部通长筋;String");    // 上部通长筋                              
            fieldAndAlas.Add("DownRebar;下部纵筋;String");               // 下部纵筋
            fieldAndAlas.Add("HoopRebar;箍筋;String");                   // 箍筋            
            fieldAndAlas.Add("T2;左支座t2;Double");
            fieldAndAlas.Add("T3;右支座t3;Double");
            // The start and end column names repeat those of WallQ, from BaseStart to BaseBulge.
            fieldAndAlas.Add("BaseStart;起点;String");
            fieldAndAlas.Add("StartAZ;起点暗柱;String");            // 起点暗柱
            fieldAndAlas.Add("StartAZOrder;起点暗柱;String");       // 起点暗柱
            fieldAndAlas.Add("StartAZLimb;起点墙肢;Int32");         // 起点墙肢   
            fieldAndAlas.Add("BaseEnd;终点;String");                // 终点 
            fieldAndAlas.Add("EndAZ;终点暗柱;String");              // 终点暗柱  
            fieldAndAlas.Add("EndAZOrder;终点暗柱;String");         // 终点暗柱  
            fieldAndAlas.Add("EndAZLimb;终点墙肢;Int32");           // 终点墙肢
            fieldAndAlas.Add("BaseBulge;凸度;Double");
            // WallLLLen is Double.
            fieldAndAlas.Add("WallLLLen;连梁长;Double");      // 连梁长   

            fieldAndAlas.Add("MainRebarGrade;纵筋类别;String");      // 纵筋类别       
            fieldAndAlas.Add("HoopRebarGrade;箍筋类别;String");      // 箍筋类别     
            fieldAndAlas.Add("ProtectThick;保护层厚;String");      // 保护层厚  
            fieldAndAlas.Add("ConcreteGrade;混凝土强度等级;String");      // 混凝土强度等级   
            fieldAndAlas.Add("ConcreteVolume;混凝土体积;Double");      // 混凝土体积   

            fieldAndAlas.Add("DataOrder;排序;Int32");      // 排序 
            return ComMethod.MakeDataTable(tableName, fieldAndAlas);
        }

        /// <summary>
        /// 剪力墙钢筋汇总信息
        /// </summary>
        public static DataTable MakeWallProjectTb()
        {
            String tableName = "WallProject";

            List<String> fieldAndAlas = new List<string>();
            // The list has 21 entries. It takes BeamProject's rebar columns without StandardFloor,
            // IsAdd and Count, and adds StructFloor. PerLength comes before RebarCount here, the
            // reverse of the beam result tables.
            fieldAndAlas.Add("DefId;ID;String");          // ID                      
            fieldAndAlas.Add("StructFloor;结构层号;Int32");        // 结构层号
            // SerialNo carries the alias 构件号 here, not a beam or column number.
            fieldAndAlas.Add("SerialNo;构件号;String");     // 构件号 
            fieldAndAlas.Add("RebarOrder;钢筋编号;Int32");      // 钢筋编号
            fieldAndAlas.Add("RebarGrade;钢筋级别;String");     // 钢筋级别
            fieldAndAlas.Add("RebarDia;钢筋直径;Double");            // 钢筋直径 
            fieldAndAlas.Add("CountImage;计算简图;Byte[]");        // 计算简图                  
            fieldAndAlas.Add("PerLength;每根长度;Double");           // 每根长度     
            fieldAndAlas.Add("RebarCount;钢筋根数;Int32");        // 钢筋根数 
            fieldAndAlas.Add("HorizontalLength;水平长度;Double");        // 水平长度             
            fieldAndAlas.Add("LeftVertical;左竖直锚固长度;Double");            // 左竖直锚固长度                    
            fieldAndAlas.Add("RightVertical;右竖直锚固长度;Double");      // 右竖直锚固长度     
            fieldAndAlas.Add("TotalLength;合计长度;Double");           // 合计长度                          
            fieldAndAlas.Add("TotalWeight;合计重量;Double");           // 合计重量                              
            fieldAndAlas.Add("RebarDivision;钢筋区分;String");     // 钢筋区分     
            fieldAndAlas.Add("Remark;注记;String");                // 注记               
            fieldAndAlas.Add("RebarShape;钢筋形状;String");        // 钢筋形状   
            fieldAndAlas.Add("SubtractLen;差值;Double");           // 差值 
            fieldAndAlas.Add("TieinLen;接头长度;Double");        // 接头长度   
            fieldAndAlas.Add("TieinCount;接头个数;Int32");        // 接头个数
            fieldAndAlas.Add("RebarType;钢筋分类;String");        // 钢筋分类

            return ComMethod.MakeDataTable(tableName, fieldAndAlas);
        }


        /// <summary>
        /// 板传输的总体信息数据
        /// </summary>
        public static DataTable MakeSlabGeneralTb()
        {
            String tableName = "SlabGeneral";

            List<String> fieldAndAlas = new List<string>();
            // StandardFloor and StructFloor are both Int32, as in ColumnGeneral and WallGeneral.
            fieldAndAlas.Add("StandardFloor;标准层号;Int32");        // 标准层层号
            fieldAndAlas.Add("StructFloor;结构层号;Int32");        // 结构层号  
            // PaperName, Kzdj, ConcreteGrade, ProtectThick and MainRebarGrade match BeamGeneral in
            // name, alias and type.
            fieldAndAlas.Add("PaperName;图名;String");
            fieldAndAlas.Add("Kzdj;抗震等级;Int32");                  // 抗震等级
            fieldAndAlas.Add("ConcreteGrade;混凝土强度等级;String");         // 混凝土强度等级
            fieldAndAlas.Add("ProtectThick;保护层厚;String");              // 保护层厚
            fieldAndAlas.Add("MainRebarGrade;纵筋类别;String");          // 纵筋类别
            // HoopRebarGrade keeps its name but takes the alias 附加筋类别 here, where BeamGeneral and
            // ColumnGeneral use 箍筋类别.
            fieldAndAlas.Add("HoopRebarGrade;附加筋类别;String");      // 附加筋类别
            fieldAndAlas.Add("ConcreteDensity;混凝土容重;String");          // 混凝土容重
            fieldAndAlas.Add("RebarDensity;钢材容重;String");             // 钢材容重
            fieldAndAlas.Add("RebarMaterial;钢筋区分;String");            // 钢筋区分
           
            return ComMethod.MakeDataTable(tableName, fieldAndAlas);
        }

        /// <summary>
        /// 板数据表
        /// </summary>
        public static DataTable MakeSlabTb()
        {
            String tableName = "Slab";

            List<String> fieldAndAlas = new List<string>();
            fieldAndAlas.Add("DefId;ID;String");      // ID               
            // Slab, SlabBorder and SlabRebar have no floor number column. The String FloorRange
            // column takes its place, while SlabProject uses StructFloor.
            fieldAndAlas.Add("FloorRange;层范围;String");     // 含有的所有标准层编号             
            fieldAndAlas.Add("SlabNo;板号;String");           // 板号  
            // SlabNo and MergerNo are String.
            fieldAndAlas.Add("MergerNo;归并号;String");       // 归并号     
            // Thick and HeightLower are Double.
            fieldAndAlas.Add("Thick;板厚;Double");            // 板厚   
            fieldAndAlas.Add("HeightLower;高差;Double");      // 高差  
            fieldAndAlas.Add("LayerBase;楼层基点;String");      // 楼层基点
            // CenterPoint is String, as it is in SlabRebar.
            fieldAndAlas.Add("CenterPoint;中心点;String");            // 中心点  
            fieldAndAlas.Add("ConcreteVolume;混凝土体积;Double");            // 混凝土体积  
            fieldAndAlas.Add("DataOrder;排序;Int32");            // 排序  
 

            return ComMethod.MakeDataTable(tableName, fieldAndAlas);

        }

        /// <summary>
        /// 板边框数据表
        /// </summary>
        public static DataTable MakeSlabBorderTb()
        {
            String tableName = "SlabBorder";

            List<String> fieldAndAlas = new List<string>();
            fieldAndAlas.Add("DefId;ID;String");      // ID               
            fieldAndAlas.Add("FloorRange;层范围;String");     // 含有的所有标准层编号               
            // No uses its name as its alias and is Int32. With DataOrder at the end, this table
            // has two Int32 ordering columns.
            fieldAndAlas.Add("No;No;Int32");
            fieldAndAlas.Add("StartPoint;起点;String");
            fieldAndAlas.Add("EndPoint;终点;String");
            fieldAndAlas.Add("Bulge;凸度;Double");               // 凸度      
            // SeatWidth is Double.
            fieldAndAlas.Add("SeatWidth;板边宽;Double");
            fieldAndAlas.Add("DataOrder;排序;Int32");

            return ComMethod.MakeDataTable(tableName, fieldAndAlas);

        }

        /// <summary>
        /// 板中钢筋
        /// </summary>
        public static DataTable MakeSlabRebarTb()
        {
            String tableName = "SlabRebar";

            List<String> fieldAndAlas = new List<string>();
            fieldAndAlas.Add("DefId;ID;String");
            fieldAndAlas.Add("FloorRange;层范围;String");     // 含有的所有标准层编号
            // SerialNo is Int32 here, while every other layout that has SerialNo, SlabProject
            // included, declares it String.
            fieldAndAlas.Add("SerialNo;索引号;Int32");            // 索引号
            fieldAndAlas.Add("ReinClass;分类;String");             // 分类
            // ReinClass, RebarChar and RebarGrade are String. ReinDia and ReinSpace are Double.
            fieldAndAlas.Add("RebarChar;规格;String");
            fieldAndAlas.Add("ReinDia;直径;Double");             // 直径
            fieldAndAlas.Add("ReinSpace;间矩;Double");              // 间距
            fieldAndAlas.Add("RebarGrade;强度;String");             // 强度  
            // RefCount is Int32 and RefBoard is String. SlabProject has a RefBoard column with the
            // same alias and type.
            fieldAndAlas.Add("RefCount;引用数;Int32");             // 引用数
            fieldAndAlas.Add("RefBoard;板;String");
            fieldAndAlas.Add("Visible;显示;String");             // 显示   
            // MainRebar is String here, as in Column, but with the alias 主索引.
            fieldAndAlas.Add("MainRebar;主索引;String");      // 主索引            
            fieldAndAlas.Add("CenterPoint;中心点;String");            // 中心点  
            fieldAndAlas.Add("StartPoint;起点;String");            // 起点  
            fieldAndAlas.Add("EndPoint;终点;String");
            // ReinMinLength, ReinMaxLength, LayLength and CleanLength are Double, and LayCount is
            // Int32.
            fieldAndAlas.Add("ReinMinLength;最小长度;Double");     // 最小长度
            fieldAndAlas.Add("ReinMaxLength;最大长底;Double");
            fieldAndAlas.Add("LayLength;布置范围;Double");             // 布置范围  
            fieldAndAlas.Add("LayCount;布置数量;Int32");
            fieldAndAlas.Add("CleanLength;净长;Double");
            // LeftSeat and RightSeat are String, as in Beam. LeftHc and RightHc are Double.
            fieldAndAlas.Add("LeftSeat;左支座;String");     // 左支座
            fieldAndAlas.Add("RightSeat;右支座;String");
            fieldAndAlas.Add("LeftHc;左支座d;Double");
            fieldAndAlas.Add("RightHc;右支座d;Double");


            return ComMethod.MakeDataTable(tableName, fieldAndAlas);

        }

        /// <summary>
        /// 板钢筋汇总信息
        /// </summary>
        public static DataTable MakeSlabProjectTb()
        {
            String tableName = "SlabProject";

            List<String> fieldAndAlas = new List<string>();
            // The list has 25 entries. It adds StructFloor, a String SerialNo, RefBoard after
            // RebarDia, the TotalLength2 and TotalWeight2 pairs also found in ColumnProject, and
            // RefRebarId at the end.
            fieldAndAlas.Add("DefId;ID;String");          // ID  
            fieldAndAlas.Add("StructFloor;结构层号;Int32");        // 结构层号            
            fieldAndAlas.Add("SerialNo;钢筋索引;String");              // 钢筋索引     
            fieldAndAlas.Add("RebarOrder;钢筋编号;Int32");      // 钢筋编号
            fieldAndAlas.Add("RebarGrade;钢筋级别;String");     // 钢筋级别
            fieldAndAlas.Add("RebarDia;钢筋直径;Double");            // 钢筋直径 
            fieldAndAlas.Add("RefBoard;板;String");               // 板
            fieldAndAlas.Add("CountImage;计算简图;Byte[]");        // 计算简图                  
            fieldAndAlas.Add("RebarCount;钢筋根数;Int32");        // 钢筋根数 
            fieldAndAlas.Add("PerLength;每根长度;Double");            // 每根长度     
            fieldAndAlas.Add("HorizontalLength;水平长度;Double");         // 水平长度  
            fieldAndAlas.Add("LeftVertical;左竖直锚固长度;Double");            // 左竖直锚固长度                    
            fieldAndAlas.Add("RightVertical;右竖直锚固长度;Double");      // 右竖直锚固长度     
            // The aliases here separate per-slab totals (单块) from overall totals (总共).
            // ColumnProject uses 合计长度 and 合计总长度 for the same two names.
            fieldAndAlas.Add("TotalLength;单块合计长度;Double");           // 合计长度    
            fieldAndAlas.Add("TotalLength2;总共合计长度;Double");           // 合计总长度         
            fieldAndAlas.Add("TotalWeight;单块合计重量;Double");           // 合计重量      
            fieldAndAlas.Add("TotalWeight2;总共合计重量;Double");           // 合计总重量                   
            fieldAndAlas.Add("RebarDivision;钢筋区分;String");     // 钢筋区分     
            fieldAndAlas.Add("Remark;注记;String");                // 注记               
            fieldAndAlas.Add("RebarShape;钢筋形状;String");        // 钢筋形状   
            fieldAndAlas.Add("SubtractLen;差值;Double");           // 差值 
            fieldAndAlas.Add("TieinLen;接头长度;Double");        // 接头长度   
            fieldAndAlas.Add("TieinCount;接头个数;Int32");        // 接头个数
            fieldAndAlas.Add("RebarType;钢筋分类;String");        // 钢筋分类
            // RefRebarId is String and is the last column. Its alias reads as the Id of a related
            // rebar.
            fieldAndAlas.Add("RefRebarId;关联钢筋Id;String");        // 关联钢筋Id

            return ComMethod.MakeDataTable(tableName, fieldAndAlas);
        }


    }
}
