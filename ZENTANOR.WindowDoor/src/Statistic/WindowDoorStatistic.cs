/*
 * Builds a multi-row, merged C1FlexGrid header from an XML description whose root element is
 * Header, styles and formats the grid, and exports grid contents into an Excel sheet with a fixed
 * title and header layout. BoundGridHeader loads the XML and sizes the grid with GetMax. It then
 * fills the cells through BoundHeaderData and GetData, enables merging so equal adjacent header
 * texts join into spanning cells, and applies the header style created by CreateStyles. Group
 * elements become spanning labels and leaf elements become columns named after their Paramter
 * attribute. The recursive walks report through shared static fields, which GetMax and GetXmlNode
 * reset before each walk.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.IO;

using Excel = Microsoft.Office.Interop.Excel;
using C1.Win.C1FlexGrid;
using System.Windows.Forms;
using System.Reflection;

namespace ZENTANOR.WindowDoor.Statistic
{
    internal class WindowDoorStatistic
    {
        /// <summary>
        /// Names under which CreateStyles registers its cell styles; BoundGridHeader looks up the
        /// strTextHeader style by this name, so CreateStyles must have run first.
        /// </summary>
        private static readonly string strTextLeft = "TextLeft";
        private static readonly string strTextRight = "TextRight";
        private static readonly string strTextConter = "TextConter";
        private static readonly string strTextNumber = "TextNumber";
        private static readonly string strTextHeader = "TextHead";
        /// <summary>
        /// Results of the GetDepth walk: maxDepth is the deepest level reached by an element with
        /// children, and maxColumn is the count of leaf nodes.
        /// </summary>
        private static int maxDepth;
        private static int maxColumn;
        /// <summary>
        /// Match found by GetNode; it stays null when no node has the requested name.
        /// </summary>
        private static XmlNode tempNode;

        /// <summary>
        /// 绑定表格的表头
        /// </summary>
        /// <param name="_flex">表格控件</param>
        /// <param name="xmlPath">开发配置表头的路径</param>
        public static void BoundGridHeader(C1FlexGrid _flex, string xmlPath)
        {
            XmlDocument doc = new XmlDocument();

            doc.Load(xmlPath);
            // Selecting from the document node matches only a root element named Header; any other
            // root leaves the list empty and the method does nothing.
            XmlNodeList list = doc.SelectNodes("Header");
            if (list.Count > 0)
            {
                XmlNode firstNode = list[0];
                if (!firstNode.HasChildNodes)
                {
                    return;
                }
                //Excel中是先加列的， 
                //C1FlexGrid首先要设定行，再设定列的
                //设定行列
                //Xml表的深度
                int depth = 1;
                int row;
                int column;

                // Depth starts at 1, so for Header > Size(W, H) plus a top-level leaf Name the
                // walk gives row 2 and column 3. If no child of Header has children, maxDepth
                // stays 0.
                GetMax(firstNode, ref depth, out row, out column);
                _flex.Clear();
                // Every grid row is made fixed, so the grid holds only header rows here, and no
                // fixed column is kept on the left.
                _flex.Rows.Count = row;
                _flex.Rows.Fixed = row;
                //表头的列数
                _flex.Cols.Count = column;
                _flex.Cols.Fixed = 0;
                //绑定表头数据
                BoundHeaderData(_flex, firstNode);

                //设定上下走向表头的合并
                _flex.AllowMerging = AllowMergingEnum.FixedOnly;
                // FixedOnly merging joins adjacent fixed cells with equal text, so a group name
                // repeated across its leaf columns shows as one wide cell and a leaf copied down
                // the rows as one tall cell.
                for (int i = 0; i < row; i++)
                {
                    _flex.Rows[i].AllowMerging = true;
                }
                //设定左右走向表头的合并
                for (int i = 0; i < column; i++)
                {
                    _flex.Cols[i].AllowMerging = true;
                }
                _flex.AllowSorting = AllowSortingEnum.SingleColumn;
                
                //表头的样式
                CreateStyles(_flex);
                // The range covers every header cell and uses the style CreateStyles just added.
                CellRange rgHeader = _flex.GetCellRange(0, 0, row - 1, column - 1);
                rgHeader.Style = _flex.Styles[strTextHeader];
            }
        }

        /// <summary>
        /// 格式化数据
        /// </summary>
        /// <param name="dgView">表格</param>
        public static void FormatData(C1FlexGrid dgView)
        {
            dgView.Dock = DockStyle.Fill;
            //设置行高
            dgView.Rows.MinSize = 25;
            dgView.AutoResize = true;
            dgView.ExtendLastCol = true;
            dgView.AllowEditing = false;
            dgView.SelectionMode = SelectionModeEnum.Default;
            dgView.BackColor = Color.White;
            // Only the column named 名称, when present, gets a 200-pixel width; ExtendLastCol
            // stretches the last column over leftover width.
            if (dgView.Cols["名称"] != null)
            {
                dgView.Cols["名称"].Width = 200;
            }
            dgView.Styles.Normal.Border.Color = Color.Gray;
            dgView.Styles.EmptyArea.BackColor = Color.White;
            // The nullMargin style is only registered with zero side margins here; this method
            // applies it to no cell.
            CellStyle nullMargin = dgView.Styles.Add("nullMargin");
            nullMargin.Margins.Right = 0;
            nullMargin.Margins.Left = 0;
        }

        /// <summary>
        /// 绑定表格的表头数据
        /// </summary>
        /// <param name="_flex">表格</param>
        /// <param name="xmlFirstNode">开发配置表头xml的第一个节点</param>
        public static void BoundHeaderData(C1FlexGrid _flex, XmlNode xmlFirstNode)
        {
            int rowIndex = 0;
            int colIndex = 0;
            // GetData writes each leaf's text at its own level and each group's name across its
            // leaf columns, so cells below a shallow leaf remain null.
            GetData(_flex, xmlFirstNode, ref rowIndex, ref colIndex);
            // Working top down from row 1, each null header cell takes the value above it, so a
            // value cascades: a top-level leaf in a three-row header ends with the same text in
            // rows 0, 1 and 2.
            for (int i = 1; i < _flex.Rows.Fixed; i++)
            {
                for (int j = 0; j < _flex.Cols.Count; j++)
                {
                    if (_flex[i, j] == null)
                    {
                        _flex[i, j] = _flex[i - 1, j];
                    }
                }
            }
        }

        /// <summary>
        /// rowIndex is the header row of the current node's children and colIndex the next free
        /// column, advanced once per leaf, so leaves take columns left to right in document order.
        /// </summary>
        private static void GetData(C1FlexGrid _flex, XmlNode xmlFirstNode, ref int rowIndex, ref int colIndex)
        {
            foreach (XmlNode node in xmlFirstNode.ChildNodes)
            {
                if (node.ChildNodes.Count > 0)
                {
                    // Children of a group go one row lower; the decrement afterwards restores the
                    // group's own row.
                    rowIndex++;
                    GetData(_flex, node, ref rowIndex, ref colIndex);
                    rowIndex--;
                    int depth = rowIndex + 1 + 1;
                    int row;
                    int column;
                    // GetMax is used here only for its column output, the leaf count under this
                    // group, which equals the columns the recursion just consumed; a group with 3
                    // leaves ending at colIndex 7 fills columns 4 to 6 with its name.
                    GetMax(node, ref depth, out row, out column);
                    for (int i = colIndex - column; i < colIndex; i++)
                    {
                        _flex[rowIndex, i] = node.Name; 

                    }
                }
                else
                {
                    // Each leaf element must carry a Paramter attribute; its trimmed value becomes
                    // both the column Name, which lookups such as Cols["名称"] rely on, and the
                    // visible text.
                    _flex.Cols[colIndex].Name = node.Attributes["Paramter"].Value.Trim();
                    string attrValue = node.Attributes["Paramter"].Value.Trim();
                    // The value 类型标记 is displayed as 设计编号, while the column Name keeps the
                    // original value.
                    _flex[rowIndex, colIndex] = attrValue == "类型标记" ? "设计编号" : attrValue;
                    if (rowIndex > 0)
                    {
                        // Writes the parent's name directly above the leaf, the same text the
                        // group step writes into that row.
                        _flex[rowIndex - 1, colIndex] = node.ParentNode.Name;
                    }

                    colIndex++;
                }
            }
        }

        /// <summary>
        /// 获取表头的最大行数和列数
        /// </summary>
        /// <param name="xmlFirstNode">表头xml的第一个节点</param>
        /// <param name="depth">xml的层级数</param>
        /// <param name="rowCount">表头最大行数</param>
        /// <param name="columnCount">表头最大列数</param>
        public static void GetMax(XmlNode xmlFirstNode, ref int depth, out int rowCount, out int columnCount)
        {
            // Both counters are zeroed so totals from an earlier walk do not carry over; depth is
            // only incremented and restored by GetDepth, so it returns unchanged.
            maxDepth = 0;
            maxColumn = 0;
            GetDepth(xmlFirstNode,ref depth);
            rowCount = maxDepth;
            columnCount = maxColumn;
        }

        private static void GetDepth(XmlNode xmlFirstNode, ref int depth)
        {
            foreach (XmlNode node in xmlFirstNode.ChildNodes)
            {
                // ChildNodes includes text nodes, so an element holding text counts as a level
                // here, not a column.
                if (node.ChildNodes.Count > 0)
                {
                    depth++;
                    GetDepth(node,ref depth);
                    // The check runs after the recursion returns, so deeper levels have already
                    // raised maxDepth.
                    if (depth > maxDepth)
                    {
                        maxDepth = depth;
                    }
                    depth--;
                }
                else
                {
                    maxColumn++;
                }
            }
        }

        /// <summary>
        /// 根据节点名称获取要节点
        /// </summary>
        /// <param name="fileName">表头的xml文件</param>
        /// <param name="nodeName">节点名称</param>
        /// <returns>xml节点</returns>
        public static XmlNode GetXmlNode(string fileName, string nodeName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            XmlNodeList list = doc.SelectNodes("Header");
            // The search starts at the children of Header, so the root itself is never matched.
            XmlNode firstNode = list[0];
            tempNode = null;
            GetNode(firstNode, nodeName);

            return tempNode;
        }

        private static void GetNode(XmlNode xmlNode, string nodeName)
        {
            // A match stops only the loop at its own level; outer loops keep going, so with
            // duplicate names a later match overwrites tempNode and the result is the last one
            // visited.
            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                if (node.Name == nodeName)
                {
                    tempNode = node;
                    break;
                }
                if (node.HasChildNodes)
                {
                    GetNode(node, nodeName);
                }
            }
        }

        /// <summary>
        /// 创建一些样式
        /// </summary>
        /// <param name="dgView">表格</param>
        public static void CreateStyles(C1FlexGrid dgView)
        {
            //文本样式，  - - - - - - - - - - - - - - - - - - - - - - - - 
            CellStyle ct = dgView.Styles.Add(strTextConter);
            ct.TextAlign = TextAlignEnum.CenterCenter;
            //文本样式，  - - - - - - - - - - - - - - - - - - - - - - - - 
            CellStyle lt = dgView.Styles.Add(strTextLeft);
            lt.TextAlign = TextAlignEnum.LeftCenter;
            //文本样式，  - - - - - - - - - - - - - - - - - - - - - - - - 
            CellStyle rt = dgView.Styles.Add(strTextRight);
            rt.TextAlign = TextAlignEnum.RightCenter;
            // TextNumber is right-aligned like TextRight but uses a 9-point Arial font.
            CellStyle nt = dgView.Styles.Add(strTextNumber);
            nt.TextAlign = TextAlignEnum.RightCenter;

            nt.Font = new Font("Arial", 9);
            CellStyle headerStyle = dgView.Styles.Add(strTextHeader);
            headerStyle.TextAlign = TextAlignEnum.CenterCenter;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            //换行
            dgView.Styles.Normal.WordWrap = true;
            //自动调整行高
            dgView.AfterResizeColumn += new RowColEventHandler(dgMain_AfterResizeColumn);
        }

        /// <summary>
        /// With WordWrap on in the Normal style, AutoSizeRows recomputes row heights after a column
        /// resize so rewrapped text fits.
        /// </summary>
        private static void dgMain_AfterResizeColumn(object sender, RowColEventArgs e)
        {
            C1FlexGrid flex = sender as C1FlexGrid;
            if (flex != null)
            {
                flex.AutoSizeRows();
            }
        }

        /// <summary>
        /// Writes the grid into a new workbook under a fixed layout: a merged title in row 1 and
        /// labels in rows 2 and 3, with columns 5 through cols-4 for per-floor counts, the next
        /// column for totals and the last three under the standard-atlas label. For cols = 10 the
        /// title spans A1:J1, floors E2:F2, total G2:G3 and the atlas label H2:J2.
        /// </summary>
        public static void ImportToExcel(C1FlexGrid dgView, string fileName)
        {
            System.Reflection.Missing miss = System.Reflection.Missing.Value;
            Excel.Application excelApp = new Excel.Application();
            
            excelApp.Workbooks.Add(miss);
            Excel._Worksheet sheet = (Excel.Worksheet)excelApp.ActiveSheet;
            // The sheet takes its name from the target file name without extension.
            sheet.Name = Path.GetFileNameWithoutExtension(fileName);
            int cols = dgView.Cols.Count;
            // Sheet row 1 holds the merged title. Grid row i is written to sheet row i + 2.
            int rows = dgView.Rows.Count + 1;
            Excel.Range rg = sheet.Cells[2, cols];
            string colChar = IntToChar(cols);
            //合并第一行
            Excel.Range header = sheet.get_Range("A1", colChar + "1");
            header.MergeCells = true;
            header.HorizontalAlignment = Excel.XlVAlign.xlVAlignCenter;
            header.set_Value(miss, "门窗表");
            //合并表头其他行
            Excel.Range cellA2C3 = sheet.get_Range("A2", "A3");

            cellA2C3.HorizontalAlignment = Excel.XlVAlign.xlVAlignCenter;
            cellA2C3.MergeCells = true;
            cellA2C3.set_Value(miss, "名称");

            Excel.Range cellD2E3 = sheet.get_Range("B2", "B3");
            cellD2E3.MergeCells = true;
            cellD2E3.set_Value(miss, "设计编号");
            cellD2E3.HorizontalAlignment = Excel.XlVAlign.xlVAlignCenter;
            Excel.Range cellFC = sheet.get_Range("C2", "D2");
            cellFC.MergeCells = true;
            cellFC.set_Value(miss, "洞口尺寸");
            cellFC.HorizontalAlignment = Excel.XlVAlign.xlVAlignCenter;
            int colNumber = cols - 4;
            //合并所有楼层行的单元格
            Excel.Range cellGC = sheet.get_Range("E2", IntToChar(colNumber) + "2");
            cellGC.MergeCells = true;
            cellGC.set_Value(miss, "各层樘数");             
            cellGC.HorizontalAlignment = Excel.XlVAlign.xlVAlignCenter;
            //合并樘数和采图行
            Excel.Range cellAF2G3 = sheet.get_Range(IntToChar(colNumber + 1) + "2", IntToChar(colNumber + 1) + "3");
            cellAF2G3.MergeCells = true;
            cellAF2G3.set_Value(miss, "总樘数");
            cellAF2G3.HorizontalAlignment = Excel.XlVAlign.xlVAlignCenter;
            Excel.Range cellAT2IS2 = sheet.get_Range(IntToChar(colNumber + 2) + "2", IntToChar(cols) + "2");
            cellAT2IS2.set_Value(miss, "采用标准图集及编号");
            cellAT2IS2.MergeCells = true;
            cellAT2IS2.HorizontalAlignment = Excel.XlVAlign.xlVAlignCenter;
            //绑定表格的数据
            for (int i = 0; i < dgView.Rows.Count; i++)
            {
                for (int j = 0; j < dgView.Cols.Count; j++)
                {
                    // Grid row i goes to sheet row i + 2; cells inside a merged label area are
                    // skipped so the fixed labels stay, and only unmerged cells receive grid
                    // values.
                    Excel.Range rr = sheet.Cells[i + 2, j + 1];
                    if (!rr.MergeCells)//合并单元格的列
                    {
                        sheet.Cells[i + 2, j + 1] = dgView[i, j];
                    }
                }
            }
            // The file is saved before the workbooks close and the Excel instance quits.
            sheet.SaveAs(fileName, miss, miss, miss, miss, miss, miss, miss, miss, miss);
            excelApp.Workbooks.Close();
            excelApp.Quit();
        }

        private static string IntToChar(int index)
        {

            string strRet = string.Empty;
            List<int> numberList = new List<int>();
            // Collects base-26 digits, least significant first; index must be at least 1, or the
            // list stays empty and the lookup below throws.
            while (index / 26 != 0 || index % 26 != 0)
            {
                numberList.Add(index % 26);
                index = index / 26;
            }

            // Column letters have no zero digit, so a 0 borrows one from the next place and
            // becomes 26: 52 gives digits [0, 2], then [26, 1], read as AZ.
            for (int i = 0; i < numberList.Count - 1; i++)
            {
                if (numberList[i] == 0)
                {
                    numberList[i + 1] = numberList[i + 1] - 1;
                    numberList[i] = 26;
                }
            }
            // A leading digit reduced to 0 by borrowing is dropped: 26 gives [0, 1], then [26, 0],
            // then [26], which is Z.
            if (numberList[numberList.Count - 1] == 0)
            {
                numberList.Remove(numberList[numberList.Count - 1]);
            }

            for (int n = numberList.Count - 1; n >= 0; n--)
            {
                // Adding 64 maps digit 1 to 'A' and 26 to 'Z', reading from the most significant
                // digit down.
                char tempStr = (char)(numberList[n] + 64);
                strRet = strRet + tempStr;
            }
            return strRet; 
        }
    }
}
