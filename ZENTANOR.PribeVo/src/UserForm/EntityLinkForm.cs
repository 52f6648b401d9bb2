/*
 * Builds two summary grids of rebar link data from project rows, one of counts and one of lengths.
 * Each Init method maps the project's link type to a column name and asks a virtual hook to turn
 * every input row into a typed BLinkType row. It then numbers rows that lack an Index, totals
 * SubTotal and the link-type column, and passes the table to CreateGrid on its own panel.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;
using ZENTANOR.EvlaTo;
using ZENTANOR.PribeVo.DataModel;
namespace ZENTANOR.PribeVo.UserForm
{
    public class EntityLinkForm:GridBase
    {
        
        /// <summary>
        /// Column name for the current link type, recomputed by every Init call; empty when the
        /// project's type is not one of the mapped names.
        /// </summary>
        protected string strBLinkTypeField;                      
        protected DataTable dtLinkType;
        protected DataTable dtLinkLength;
        protected Hashtable rowList = new Hashtable();
        protected Hashtable FieldTable = new Hashtable();

        /// <summary>
        /// Count view: rows come from GetCurrentTypeRow and the grid goes on PlParent1. Any
        /// exception is shown in a message box and leaves dtLinkType unchanged, for example when an
        /// unmapped link type gives an empty field name and the column lookup fails.
        /// </summary>
        protected void InitLinkType(DataRow[] LinkRows)
        {
            ///个数统计
            try
            {

                TextAlignList.Add("Index", TextAlignOptions.Conter);
                TextAlignList.Add("RebarDia", TextAlignOptions.Conter);

                strBLinkTypeField = getTypeField();
                SerialDataBase.BLinkTypeDataTable dtLinkTypeD = new SerialDataBase.BLinkTypeDataTable();
                SerialDataBase.BLinkTypeRow LinkTypeRowD = null;

                foreach (DataRow droject in LinkRows)
                {
                    LinkTypeRowD = GetCurrentTypeRow(droject, dtLinkTypeD);

                    // Index is filled only when the hook left it null; Rows.Count is read after
                    // the hook, so if the hook added the row, the first row gets "1" and the
                    // second "2".
                    if (LinkTypeRowD["Index"]== DBNull.Value)
                    {
                        LinkTypeRowD.Index = dtLinkTypeD.Rows.Count.ToString();
                    }
                }

                foreach (SerialDataBase.BLinkTypeRow row in dtLinkTypeD.Rows)
                {
                    AddSumValue("SubTotal", row.SubTotal);
                    // The int cast throws if the link-type column holds DBNull, which ends the
                    // method through the catch.
                    AddSumValue(strBLinkTypeField,(int)row[strBLinkTypeField]);
                }
                dtLinkTypeD.Columns["SubTotal"].Caption = "个数小计";

                CreateGrid(dtLinkTypeD, PlParent1);
                rowList.Clear();

                // Assigned last, so this field only ever receives a table that was fully built and
                // handed to the grid.
                dtLinkType = dtLinkTypeD;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message+ex.StackTrace);

            }
        }
        /// <summary>
        /// Same steps as InitLinkType, but rows come from GetCurrentLengthRow, the subtotal caption
        /// is a length in millimetres, the grid goes on PlParent2 and the result is kept in
        /// dtLinkLength.
        /// </summary>
        protected void InitLinkLength(DataRow[] LinkRows)
        {
            ///长度统计
            try
            {
                TextAlignList.Add("Index", TextAlignOptions.Conter);
                TextAlignList.Add("RebarDia", TextAlignOptions.Conter);

                strBLinkTypeField = getTypeField();

                SerialDataBase.BLinkTypeDataTable dtLinkTypeD = new SerialDataBase.BLinkTypeDataTable();
                SerialDataBase.BLinkTypeRow LinkTypeRowD = null;

                foreach (DataRow droject in LinkRows)
                {
                    LinkTypeRowD = GetCurrentLengthRow(droject, dtLinkTypeD);

                    if (LinkTypeRowD["Index"] == DBNull.Value)
                    {
                        LinkTypeRowD.Index = dtLinkTypeD.Rows.Count.ToString();
                    }
                }

                //合计SubTotal和字段strBLinkTypeField

                foreach (SerialDataBase.BLinkTypeRow row in dtLinkTypeD.Rows)
                {
                    AddSumValue("SubTotal", row.SubTotal);
                    AddSumValue(strBLinkTypeField, (int)row[strBLinkTypeField]);
                }
                dtLinkTypeD.Columns["SubTotal"].Caption = "长度小计mm";

                CreateGrid(dtLinkTypeD, PlParent2);
                rowList.Clear();

                dtLinkLength = dtLinkTypeD;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + ex.StackTrace);
            }
        }
        /// <summary>
        /// 构件表中所有显示数据构造
        /// </summary>
        /// <param name="drProject"></param>
        /// <returns></returns>
        public virtual SerialDataBase.BLinkTypeRow GetCurrentLengthRow(DataRow drProject, SerialDataBase.BLinkTypeDataTable LinkTable)
        {
            // Base version ignores drProject and returns a blank row with LinkTable's schema, not
            // yet added to it; virtual so a derived form can fill it.
            SerialDataBase.BLinkTypeRow LinkRowD = LinkTable.NewBLinkTypeRow();
          
            return LinkRowD;
        }
        /// <summary>
        /// Hook used by InitLinkType, with the same base behavior.
        /// </summary>
        public virtual SerialDataBase.BLinkTypeRow GetCurrentTypeRow(DataRow drProject, SerialDataBase.BLinkTypeDataTable LinkTable)
        {
            SerialDataBase.BLinkTypeRow LinkRowD = LinkTable.NewBLinkTypeRow();

            return LinkRowD;
        }
        //默认的连接形式
        private string getTypeField()
        {
            // Each of the eight recognized names maps to a column of the BLinkType table; any
            // other value, null included, falls to the empty string.
            string strBLinkType = ProjectDeal.BLinkType;
            string strFiled = "";
            switch (strBLinkType)
            {
                case "套筒连接":
                    strFiled = "sleeve";
                    break;
                case "绑扎搭接":
                    strFiled = "colligation";
                    break;
                case "搭接双面焊":
                    strFiled = "doublesolder";
                    break;
                case "搭接单面焊":
                    strFiled = "bosseyedsolder";
                    break;
                case "直螺纹连接":
                    strFiled = "straightwhorl";
                    break;
                case "锥螺纹连接":
                    strFiled = "taperwhorl";
                    break;
                case "电渣压力焊":
                    strFiled = "stresssolder";
                    break;
                case "闪光对焊":
                    strFiled = "symmetricallysolder";
                    break;
                default:
                    strFiled = "";
                    break;
            }

            return strFiled;

        }

    }
}
