/*
 * Persists a fixed set of DataTables that describe a building model, plus one bool flag, to a
 * project file, and loads them back. Tables live in static fields that any caller can read or set
 * through the properties. SaveProjData packs ten of the tables into a list in a fixed order,
 * stores the flag in OtherObj, and hands the bundle to DotNetDll.SerializerHelper. GetProjData
 * deserializes the bundle and assigns list entries back to fields by position, so the two methods
 * must agree on that order.
 */
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using System.Windows.Forms;

using Autodesk.Revit.DB;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using Autodesk.Revit.ApplicationServices;

namespace ZENTANOR.RacToRst {
    /// <summary>
    /// All state is static, so every caller in the process shares the same tables, and GetProjData
    /// replaces them for everyone.
    /// </summary>
    public class ProjectDeal {
        /// <summary>
        /// This flag round-trips through ProjectData.OtherObj rather than through the table list.
        /// </summary>
        private static bool m_ChangeAColumn = false;

        /// <summary>
        /// Each table stays null until it is set through its property or loaded by GetProjData.
        /// </summary>
        private static System.Data.DataTable m_DtLevel = null;
        private static System.Data.DataTable m_DtGrid = null;
        private static System.Data.DataTable m_DtBeam = null;
        private static System.Data.DataTable m_DtColumn = null;
        private static System.Data.DataTable m_DtAColumn = null;
        private static System.Data.DataTable m_DtWall = null;
        private static System.Data.DataTable m_DtSlab = null;
        private static System.Data.DataTable m_DtOpening = null;
        private static System.Data.DataTable m_DtXYZ = null;
        private static System.Data.DataTable m_DtCurve = null;
        private static System.Data.DataTable m_DtWindowDoor = null;

        #region 访问器
        public static bool ChangeAColumn {
            get {
                return m_ChangeAColumn;
            }
            set {
                m_ChangeAColumn = value;
            }
        }

        public static System.Data.DataTable DtLevel {
            get {
                return m_DtLevel;
            }
            set {
                m_DtLevel = value;
            }
        }
        public static System.Data.DataTable DtGrid {
            get {
                return m_DtGrid;
            }
            set {
                m_DtGrid = value;
            }
        }
        public static System.Data.DataTable DtBeam {
            get {
                return m_DtBeam;
            }
            set {
                m_DtBeam = value;
            }
        }
        public static System.Data.DataTable DtColumn {
            get {
                return m_DtColumn;
            }
            set {
                m_DtColumn = value;
            }
        }
        public static System.Data.DataTable DtAColumn {
            get {
                return m_DtAColumn;
            }
            set {
                m_DtAColumn = value;
            }
        }
        public static System.Data.DataTable DtWall {
            get {
                return m_DtWall;
            }
            set {
                m_DtWall = value;
            }
        }
        public static System.Data.DataTable DtSlab {
            get {
                return m_DtSlab;
            }
            set {
                m_DtSlab = value;
            }
        }
        public static System.Data.DataTable DtOpening {
            get {
                return m_DtOpening;
            }
            set {
                m_DtOpening = value;
            }
        }
        public static System.Data.DataTable DtXYZ {
            get {
                return m_DtXYZ;
            }
            set {
                m_DtXYZ = value;
            }
        }
        public static System.Data.DataTable DtCurve {
            get {
                return m_DtCurve;
            }
            set {
                m_DtCurve = value;
            }
        }
        public static System.Data.DataTable DtWindowDoor {
            get {
                return m_DtWindowDoor;
            }
            set {
                m_DtWindowDoor = value;
            }
        }
        #endregion


        /// <summary>
        /// 保存项目数据
        /// </summary>
        /// <param name="strProjFile">项目文件</param>
        public static void SaveProjData(string strProjFile) {
            DotNetDll.ProjectData projdata = new DotNetDll.ProjectData();
            // List position is the only key: GetProjData reads entry 0 as grids, 1 as levels and
            // so on through 9 as curves. Any entry added, removed or reordered here must be
            // changed there too. Grids come before levels here, unlike the field order.
            List<System.Data.DataTable> listDtObj = new List<System.Data.DataTable>();
            // A field that is still null is added as a null entry, so the later indexes stay
            // aligned.
            listDtObj.Add(m_DtGrid);
            listDtObj.Add(m_DtLevel);
            listDtObj.Add(m_DtBeam);
            listDtObj.Add(m_DtAColumn);
            listDtObj.Add(m_DtColumn);
            listDtObj.Add(m_DtWall);
            listDtObj.Add(m_DtSlab);
            listDtObj.Add(m_DtOpening);
            listDtObj.Add(m_DtXYZ);
            listDtObj.Add(m_DtCurve);
            projdata.ListDtObj = listDtObj;
            // The bool is boxed into OtherObj, and GetProjData unboxes it with a direct cast.
            projdata.OtherObj = m_ChangeAColumn;

            DotNetDll.SerializerHelper.SaveProjData(strProjFile, projdata);
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="strProjFile">项目文件</param>
        public static void GetProjData(string strProjFile) {
            // The as cast yields null when the deserialized object is not a ProjectData, and the
            // next line then throws NullReferenceException.
            DotNetDll.ProjectData projdata = DotNetDll.SerializerHelper.GetProjData(strProjFile) as DotNetDll.ProjectData;
            List<System.Data.DataTable> listDtObj = projdata.ListDtObj;
            // These indexes mirror the Add order in SaveProjData. A list with fewer than ten
            // entries throws ArgumentOutOfRangeException partway through, and the fields assigned
            // before that point have already been overwritten.
            m_DtGrid = listDtObj[0];
            m_DtLevel = listDtObj[1];
            m_DtBeam = listDtObj[2];
            m_DtAColumn = listDtObj[3];
            m_DtColumn = listDtObj[4];
            m_DtWall = listDtObj[5];
            m_DtSlab = listDtObj[6];
            m_DtOpening = listDtObj[7];
            m_DtXYZ = listDtObj[8];
            m_DtCurve = listDtObj[9];
            // Unboxing throws InvalidCastException if OtherObj is not a boxed bool, and
            // NullReferenceException if it is null. By this point all ten tables have already been
            // replaced.
            m_ChangeAColumn = (bool)projdata.OtherObj;
        }
    }
}
